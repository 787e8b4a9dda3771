/*
 * Repeats the XML-mapped enum's members in the same order, so each name keeps the same integer,
 * counting from OK at zero.
 */
namespace DRAROVIOUpdateManager {
    using System.Windows.Forms;

    public enum UpdateError {
        OK,
        InvalidArgument,
        UpdatesDirNotFound,
        VersionDirNotFound,
        LangDirNotFound,
        DescFileNotFound,
        ReadDescFileFailed,
        ExeFileNotFound,
        MultipleExeFiles,
        ReadExeFileFailed,
        OffsetOutOfRange,
        UnexpectedException,
    }
}
