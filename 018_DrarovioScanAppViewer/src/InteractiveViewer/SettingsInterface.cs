/*
 * Declares an abstract settings contract: values are read and written by string name as untyped
 * objects, and subclasses supply image processing, status flags, persistence and reset.
 */
namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	public abstract class SettingsInterface
	{
		public abstract object GetSetting(string SettingName);

		public abstract object GetSetting(string SettingName, int value1, int value2);

		/// <summary>
		/// Because the value is passed by ref, an implementation can replace the caller's object.
		/// </summary>
		public abstract void SetSetting(string SettingName, ref object SettingValue);

		public abstract void SetSetting(string SettingName, ref object SettingValue, int value1, int value2);

		public abstract void ProcessImage();

		public abstract bool Busy
		{
			get; set;
		}

		public abstract bool Changed
		{
			get;
		}

		public abstract bool ProcessCompleted
		{
			get;
		}

		public abstract void Serialize();
			
		public abstract void Deserialize();

		public abstract void Reset(bool bUpdate);

		public abstract object	 GetResult(string ResultsName);
	}
}
