/*
 * Static Windows Forms helpers that box values into objects, enable or disable buttons according
 * to the running Windows version, and switch the main form's accept button on or off.
 * InitMainFormInfo must run first, because the accept-button members read the form and button it
 * stores. VRSUIBoolean wraps a bool in a mutable reference type, so every holder of one instance
 * sees a change made through any of them.
 */
using System;
using System.Windows.Forms;

namespace VRSUI
{
    public class Utility
    {
        public Utility()
        {
        }

        /// <summary>
        /// A bool is boxed as the int 1 or 0 rather than as a bool.
        /// </summary>
        public static object ConvertToObject(bool val)
        {
            int res = val ? 1 : 0;
            return res;
        }

        public static object ConvertToObject(int val)
        {
            return val;
        }

        public static object ConvertToObject(long val)
        {
            return val;
        }

        public static object ConvertToObject(string str)
        {
            return str;
        }


        /// <summary>
        /// On Windows XP (5.1) and later the Enabled property is set directly. On older versions,
        /// button images come in pairs: an even index is the enabled image and the next odd index
        /// is the disabled one. For example, disabling a button on index 4 moves it to 5, and
        /// enabling it again moves it back to 4. If the index already matches the requested state,
        /// Enabled is set instead. An index of -1 gives -1 % 2 == -1 in C#, so it matches neither
        /// branch and Enabled is set.
        /// </summary>
        public static void EnableCommandButton(ToolBarButton button, bool enable)
        {
            // This shared flag is recomputed on every call from the OS version.
            bCanEnableDirectly = false;

            // Windows Vista or later
            if (Environment.OSVersion.Version.Major > 5)
            {
                bCanEnableDirectly = true;
            }
            // Windows XP or later
            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1)
            {
                bCanEnableDirectly = true;
            }

            if (bCanEnableDirectly)
            {
                button.Enabled = enable;
            }
            else
            {
                if (!enable && button.ImageIndex % 2 == 0)
                {
                    button.ImageIndex += 1;
                }
                else if (enable && button.ImageIndex % 2 == 1)
                {
                    button.ImageIndex -= 1;
                }
                else
                {
                    button.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// This overload follows the same OS check and image-pair rule as the ToolBarButton
        /// overload.
        /// </summary>
        public static void EnableCommandButton(Button button, bool enable)
        {
            bCanEnableDirectly = false;

            // Windows Vista or later
            if (Environment.OSVersion.Version.Major > 5)
            {
                bCanEnableDirectly = true;
            }
            // Windows XP or later
            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1)
            {
                bCanEnableDirectly = true;
            }

            if (bCanEnableDirectly)
            {
                button.Enabled = enable;
            }
            else
            {
                if (!enable && button.ImageIndex % 2 == 0)
                {
                    button.ImageIndex += 1;
                }
                else if (enable && button.ImageIndex % 2 == 1)
                {
                    button.ImageIndex -= 1;
                }
                else
                {
                    button.Enabled = enable;
                }
            }
        }

        public static void InitMainFormInfo(Form MainForm, IButtonControl AcceptButton)
        {
            m_MainForm = MainForm;
            m_AcceptButton = AcceptButton;
        }

        /// <summary>
        /// Nothing changes unless both a form and a button have been stored. Clearing AcceptButton
        /// stops the Enter key from clicking the button, and setting it again restores the stored
        /// button.
        /// </summary>
        public static void EnableAcceptButton(bool enable)
        {
            if (enable && m_MainForm != null && m_AcceptButton != null)
            {
                m_MainForm.AcceptButton = m_AcceptButton;
            }
            else if (!enable && m_MainForm != null && m_AcceptButton != null)
            {
                m_MainForm.AcceptButton = null;
            }
        }

        public static bool AcceptButtonEnabled
        {
            get
            {
                // This reports whether the form has any accept button, not only the stored one.
                return m_MainForm.AcceptButton != null;
            }
        }


        public const int MultiEventDelayTime = 300;
        public const int SingleEventDelayTime = 10;


        private static IButtonControl m_AcceptButton = null;
        private static Form m_MainForm = null;

        private static bool bCanEnableDirectly = false;
    }
    public class VRSUIBoolean
    {
        public bool m_Value;

        /// <summary>
        /// A new wrapper starts as true when no value is given.
        /// </summary>
        public VRSUIBoolean()
        {
            m_Value = true;
        }

        public VRSUIBoolean(bool val)
        {
            m_Value = val;
        }

        public bool Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
    }
}
