/*
 * Loads up to two camera descriptions from registry values and lets callers query or toggle each
 * camera through DeviceControlUtil. InitCamInfo, run once by the constructor, reads the name,
 * position and presence values for registry entries 1 and 2. It files each entry into slot 0 when
 * its position is Front, or slot 1 when it is Back, so the array index identifies the camera, not
 * the entry number. The query and toggle methods look up the stored friendly name by index and
 * pass it with the Camera;Image node to DeviceControlUtil. A slot that is never filled keeps its
 * defaults: id -1, empty strings, not present.
 */
using System;
using DeviceControlCenter.Utils;
using Core.Win;
using System.Windows;

namespace DeviceControlCenter.ViewModel
{
    class CamManager
    {
        /// <summary>
        /// Always two slots: index 0 for the front camera, index 1 for the back camera.
        /// </summary>
        private Camera[] cams;
        private static readonly String POS_BACK = "Back";
        private static readonly String POS_FRONT = "Front";
        private static String cameraNode = "Camera;Image";

        public enum CameraStatus
        {
            ST_INVALID = 0,
            ST_ENABLED,
            ST_DISABLED
        }

        /// <summary>
        /// Defaults mark an unfilled slot: nId -1, empty name, position and vidPid, and present
        /// false.
        /// </summary>
        private class Camera
        {
            public int nId { get; set; }
            public String friendlyName { get; set; }
            public String position { set; get; }
            public Boolean present { set; get; }
            public String vidPid { set; get; }

            public Camera()
            {
                nId = -1;
                friendlyName = "";
                position = "";
                present = false;
                vidPid = "";
            }

        };

        public CamManager()
        {
            InitCamInfo();
        }

        private void InitCamInfo()
        {
            //Camera Register
            Register cameraRegister = new Register("software\\Utilities\\PeripheralScanning\\Camera", RegDomain.LocalMachine);
            object FriendlyName1 = cameraRegister.ReadRegeditKey("FriendlyName1");
            object FriendlyName2 = cameraRegister.ReadRegeditKey("FriendlyName2");
            object Position1 = cameraRegister.ReadRegeditKey("Position1");
            object Position2 = cameraRegister.ReadRegeditKey("Position2");
            object present1 = cameraRegister.ReadRegeditKey("PresentM1");
            object present2 = cameraRegister.ReadRegeditKey("PresentM2");
            cams = new Camera[2];
            cams[0] = new Camera();
            cams[1] = new Camera();

            // The position match is exact and case-sensitive; an entry whose position is neither
            // Front nor Back fills no slot.
            if (Position1 != null && POS_FRONT.Equals(Position1.ToString()))
            {
                cams[0].nId = 0;
                if (FriendlyName1 != null)
                {
                    cams[0].friendlyName = parseFriendlyName((String)FriendlyName1);
                    cams[0].vidPid = parseVidPid((String)FriendlyName1);
                }
                if (Position1 != null)
                {
                    cams[0].position = (String)Position1;
                }
                if (present1 != null)
                {
                    // The cast needs the registry value to be a DWORD boxed as int; 1 means
                    // present, any other number means absent.
                    cams[0].present = (1 == (int)present1) ? true : false;
                }
            }
            else if (Position1 != null && POS_BACK.Equals(Position1.ToString()))
            {
                cams[1].nId = 1;
                if (FriendlyName1 != null)
                {
                    cams[1].friendlyName = parseFriendlyName((String)FriendlyName1);
                    cams[1].vidPid = parseVidPid((String)FriendlyName1);
                }
                if (Position1 != null)
                {
                    cams[1].position = (String)Position1;
                }
                if (present1 != null)
                {
                    cams[1].present = (1 == (int)present1) ? true : false;
                }
            }

            // Entry 2 is handled after entry 1, so if both report the same position, entry 2's
            // values overwrite that slot.
            if (Position2 != null && POS_FRONT.Equals(Position2.ToString()))
            {
                cams[0].nId = 0;
                if (FriendlyName2 != null)
                {
                    cams[0].friendlyName = parseFriendlyName((String)FriendlyName2);
                    cams[0].vidPid = parseVidPid((String)FriendlyName2);
                }
                if (Position2 != null)
                {
                    cams[0].position = (String)Position2;
                }
                if (present2 != null)
                {
                    cams[0].present = (1 == (int)present2) ? true : false;
                }
            }
            else if (Position2 != null && POS_BACK.Equals(Position2.ToString()))
            {
                cams[1].nId = 1;
                if (FriendlyName2 != null)
                {
                    cams[1].friendlyName = parseFriendlyName((String)FriendlyName2);
                    cams[1].vidPid = parseVidPid((String)FriendlyName2);
                }
                if (Position2 != null)
                {
                    cams[1].position = (String)Position2;
                }
                if (present2 != null)
                {
                    cams[1].present = (1 == (int)present2) ? true : false;
                }
            }
        }

        private String parseFriendlyName(String fullName)
        {
            // Returns the text before the first '[' trimmed, else the whole string trimmed.
            // Example: "Cam [abcd/ef01]" gives "Cam". A '[' at index 0 also keeps the whole
            // string.
            int pos = fullName.IndexOf('[');

            if (pos > 0)
            {
                return fullName.Substring(0, pos).Trim();
            }
            return fullName.Trim();
        }

        private String parseVidPid(String fullName)
        {
            // Takes four characters after '[' and four after the first '/'. Example: "Cam
            // [abcd/ef01]" gives "VID_ABCD&PID_EF01". If either character is missing or at index
            // 0, the result is empty. Fewer than four characters after either marker makes
            // Substring throw.
            int nPos1 = fullName.IndexOf('[');
            int nPos2 = fullName.IndexOf('/');

            if (nPos1 > 0 && nPos2 > 0)
            {
                String vid = fullName.Substring(nPos1 + 1, 4);
                String pid = fullName.Substring(nPos2 + 1, 4);
                return "VID_" + vid.ToUpper() + "&PID_" + pid.ToUpper();
            }
            return "";
        }

        /// <summary>
        /// nId must be 0 or 1, or the array access throws. The result is the registry presence flag
        /// read at construction, not a live check.
        /// </summary>
        public bool IsCamValid(int nId)
        {
            return cams[nId].present;
        }

        public bool IsCamFounded(int nId)
       {
            bool bExist = false;
            string friendlyName = cams[nId].friendlyName;

            // bExist stays false unless DeviceControlUtil sets it; the call's own return value is
            // not used.
            DeviceControlUtil.getInstance().Valid(cameraNode, friendlyName, ref bExist);

            return bExist;
        }

        public bool GetCamStatus(int nId)
        {
            bool bEnabled = false;
            string friendlyName = cams[nId].friendlyName;

            // As with IsCamFounded, only the ref result is used, so the method returns false if
            // GetStatus leaves bEnabled unset.
            DeviceControlUtil.getInstance().GetStatus(cameraNode, friendlyName, ref bEnabled);
            
            return bEnabled;
        }

        public bool SetCamStatus(int nId, bool status)
        {
            bool bSucceed = false;
            string friendlyName = cams[nId].friendlyName;

            // Returns true only when DeviceControlUtil reports the enable or disable succeeded.
            if (DeviceControlUtil.getInstance().SetStatus(cameraNode, friendlyName, status))
            {
                bSucceed = true;
            }

            return bSucceed;
        }

        /// <summary>
        /// Returns the parsed friendly name, or an empty string for a slot no registry entry
        /// filled.
        /// </summary>
        public string getCameraTitle(int nId)
        {
            return cams[nId].friendlyName;
        }
    }
}
