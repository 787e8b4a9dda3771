/*
 * Event data for a thumbnail move: it carries the target index in, and lets the receiver report
 * back whether a move happened and which indices moved.
 */
using System;
using System.Collections.Generic;

namespace Drarovio.ScanApp.Controls
{
    public class MoveThumbnailEventArgs : EventArgs
    {
        int moveToIndex;
        bool moved;
        List<int> movedIndices;

        public MoveThumbnailEventArgs(int moveToIndex)
        {
            this.moveToIndex = moveToIndex;
        }

        public int MoveToIndex { get { return moveToIndex; } }

        public bool Moved
        {
            get { return moved; }
            set { moved = value; }
        }
        public IList<int> MovedIndices
        {
            get { return movedIndices; }
            // The setter stores a copy, so later edits to the caller's list don't show here; a
            // null value throws.
            set { movedIndices = new List<int>(value); }
        }
    }
}
