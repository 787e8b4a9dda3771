/*
 * Contract for getting size-specific thumbnails by image URL, dropping one, or clearing all.
 */
using System.Drawing;

namespace Drarovio.ScanApp.Controls
{
    public interface IThumbnailProvider
    {
        Bitmap GetThumbnail(string imageURL, int size);

        void Reset();

        void Refresh(string imageURL);
    }
}
