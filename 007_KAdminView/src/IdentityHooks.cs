using System.Windows.Forms;

using KAdminView.com.galtarix.activation;

namespace KAdminView {
  /// <summary>
  /// None is 0, so it is the default for an unset field; members take values in declaration order,
  /// so inserting one shifts the numbers of those after it.
  /// </summary>
  public enum LicenseLevel {
    None,
    Purchased,
    Standard,
    Desktop,
    Workgroup,
    Production
  }

  public enum LicensingFileStatus {
    OK,
    FileNotFound,
    CannotRead,
    Invalid,
    Expired
  }

  enum IdentType {
    None,
    License,
    Registration
  };

  public enum ResultType {
    OK,
    ProductIdentInvalid,
    OriginalLicenseRequired,
    InvalidOEM,
    ProductIdentUnchanged,
    UpgradeOverUnactivated,
    UpgradeNotHigher,
    HigherLevel,
    SameLevel,
    LowerLevel,
    InvalidTempLicense
  }


}
