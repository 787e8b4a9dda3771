/*
 * Wraps a Document.OutputType value in an object whose ToString returns a readable label.
 * AvailableFormats supplies a fixed set of six such wrappers. The property lets the wrapped value
 * be read or changed after construction, and the label always follows the current value.
 */
using System;

using Drarovio.ScanApp.Utility;

namespace Drarovio.Shared.DataTypes
{
    public class DocumentOutputType
    {
        /// <summary>
        /// The PDF initializer is always overwritten, because the only constructor assigns the
        /// passed value.
        /// </summary>
        private Document.OutputType m_OutputType = Document.OutputType.PDF;

        public DocumentOutputType(Document.OutputType outputType)
        {
            m_OutputType = outputType;
        }

        public Document.OutputType OutputType
        {
            get
            {
                return m_OutputType;
            }

            set
            {
                m_OutputType = value;
            }
        }

        /// <summary>
        /// Maps the current value to its label through the switch; a value with no matching case
        /// leaves the label as String.Empty, so the result is never null.
        /// </summary>
        public override string ToString()
        {
            string outputTypeLabel = String.Empty;

            switch (m_OutputType)
            {
                case (Document.OutputType.Jpeg):
                    {
                        outputTypeLabel = "JPEG";
                        break;
                    }
                case (Document.OutputType.MultiTiff):
                    {
                        outputTypeLabel = "Multi-page TIFF";
                        break;
                    }
                case (Document.OutputType.SingleTiff):
                    {
                        outputTypeLabel = "Single-page TIFF";
                        break;
                    }
                case (Document.OutputType.PDF):
                    {
                        outputTypeLabel = "PDF";
                        break;
                    }
                case (Document.OutputType.BMP):
                    {
                        outputTypeLabel = "Bitmap";
                        break;
                    }
                case (Document.OutputType.PNG):
                    {
                        outputTypeLabel = "PNG";
                        break;
                    }
                // PDFText has a label here but is not among the AvailableFormats entries.
                case (Document.OutputType.PDFText):
                    {
                        outputTypeLabel = "PDF+Text";
                        break;
                    }

            }

            return outputTypeLabel;
        }

        public static DocumentOutputType[] AvailableFormats
        {
            get
            {
                // A new array with new instances is built on every get, so a caller that changes
                // an element's OutputType does not affect later reads.
                DocumentOutputType[] availableFormats = new DocumentOutputType[6];

                // The order is PDF, Jpeg, BMP, PNG, SingleTiff, MultiTiff, so index 0 is PDF.
                availableFormats[0] = new DocumentOutputType(Document.OutputType.PDF);
                availableFormats[1] = new DocumentOutputType(Document.OutputType.Jpeg);
                availableFormats[2] = new DocumentOutputType(Document.OutputType.BMP);
                availableFormats[3] = new DocumentOutputType(Document.OutputType.PNG);
                availableFormats[4] = new DocumentOutputType(Document.OutputType.SingleTiff);
                availableFormats[5] = new DocumentOutputType(Document.OutputType.MultiTiff);

                return availableFormats;

            }
        }
    }
}
