using System.Windows.Forms;

using KAdminView.com.galtarix.activation;

namespace KAdminView {
  /// <summary>
  /// None is 0, so it is the default for an unset field; members take values in declaration order,
  /// so inserting one shifts the numbers of those after it.
  /// </summary>
  public enum LicenseLevel {
    // Below None, so that None stays 0; the licence API answers it where no upgrade level is set.
    NotLicensed = -1,
    None,
    // The demo levels (1, shown as demo in the about boxes); Pilot and above count as active.
    Pilot,
    DemoServer = Pilot,
    Standard,
    Desktop,
    Workgroup,
    Production,
    LEVEL_PROFESSIONAL,
    // Bought but not yet activated: above every level that can be upgraded (BuyDlg_Load).
    Purchased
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
