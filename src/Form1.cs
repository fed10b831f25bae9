using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Xceed.Zip;

namespace TrainingSW2018
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            // Handlers are attached before InitializeComponent, so they are in place before the
            // form is ever shown; Load runs only after the constructor returns and all fields
            // below are set.
            Load += Form1_Load;
            LocationChanged += Form1_LocationChanged;
            FormClosing += Form1_FormClosing;
            ResizeEnd += Form1_ResizeEnd;
            Resize += Form1_Resize;

            // TheAppPathFolder is also used as the process name in the single-instance check in
            // Form1_Load, so it has to match the executable's name.
            CADSoftware = "SolidWorks";
            CourseAbbriviation = "SW2018";
            TheAppPathFolder = "TrainingSW2018";
            CADSoftwareRelease = "2018";

            // These names are repeated literally in GetPotentialCourseName; a change here must be
            // made there too or the two lists drift apart.
            BundleName1 = "SolidWorks 2018: Advanced Bundle"; // Advanced
            BundleName2 = "SolidWorks 2018: Expert Bundle";   // Expert
            BundleName3 = "SolidWorks 2018: Deluxe Bundle";   // Deluxe
            BundleName4 = "SolidWorks 2018: All-In-One Bundle";   // All-In-One
            BundleName5 = "";
            BundleName6 = "";
            // MaxNumSingle matches the five non-empty single course names; slots 6 to 15 stay
            // empty.
            MaxNumSingle = 5;
            SingleCourseName1 = "SolidWorks 2018: Professional Modeling"; // Professional Modeling
            SingleCourseName2 = "SolidWorks 2018: Advanced Parts and Assemblies";    // Advanced Parts and Assemblies
            SingleCourseName3 = "SolidWorks 2018: Mechanical Drawings";    // Mechanical Drawings
            SingleCourseName4 = "SolidWorks 2018: Sheet Metal Design"; // Sheet Metal Design
            SingleCourseName5 = "SolidWorks 2018: FEA Made Simple";    // FEA Made Simple
            SingleCourseName6 = "";
            SingleCourseName7 = "";
            SingleCourseName8 = "";
            SingleCourseName9 = "";
            SingleCourseName10 = "";
            SingleCourseName11 = "";
            SingleCourseName12 = "";
            SingleCourseName13 = "";
            SingleCourseName14 = "";
            SingleCourseName15 = "";

            // Bundle Codes
            Bundle1 = "N2V547GHJ99Kj65F4"; // Bundle1:  Advanced
            Bundle2 = "x2Cdxz256Fd22Aas8"; // Bundle2:  Expert
            Bundle3 = "N2nb6777vF54shg3"; // Bundle3:  Deluxe
            Bundle4 = "Mk8fhu56qJi4k94"; // Bundle4:  All-In-One
            Bundle5 = "Mnh35Fr25rFkk2g"; // Bundle5
            Bundle6 = "Ljfdw1221dFFDe"; // Bundle6

            // Single Course Codes
            SingleCourseCode1 = "m28chye7UnBg6g5";   // Course1: Professional Modeling
            SingleCourseCode2 = "bBgBt5G8ak8qRRti9"; // Course2: Advanced Parts and Assemblies
            SingleCourseCode3 = "hBg67HgtrFd43D";    // Course3: Mechanical Drawings
            SingleCourseCode4 = "9k8jH76Yt65F4er3";  // Course4: Sheet Metal Design
            SingleCourseCode5 = "sSp92kUyj83jv64";   // Course5: FEA Made Simple
            SingleCourseCode6 = "LaJy47Bg39Kj22x";   // Course6
            SingleCourseCode7 = "nL73bvh18753Ni8";   // Course7
            SingleCourseCode8 = "Bjk7Hg35FD281K";    // Course8
            SingleCourseCode9 = "NmnnnBh432rfV";     // Course9
            SingleCourseCode10 = "AaszZ2Gudu7N";    // Course10
            SingleCourseCode11 = "Qqwb89Mjk32";     // Course11
            SingleCourseCode12 = "Ykn354rffcFF";    // Course12
            SingleCourseCode13 = "2DfrdCdwgFF23";   // Course13
            SingleCourseCode14 = "VvVbgr54fD2Hgg3";    // Course14
            SingleCourseCode15 = "LaQwgI8n5SDC1";  // Course15

            // With the values above this gives "SW20181001.ENCRYPTED".
            CDCheckFile = CourseAbbriviation + "1001" + ".ENCRYPTED";

            m_events = new ZipEvents();

            ThisPath = App_Path();
            AppPath = "";
            CommonAppPath = "";
            CourseInstalled = true;

            TheCourseName = "";
            OldCourseName = "";
            PotentialCourseName = "";
            TotalMovieTime = 0;
            CurrentMovieTime = 0;
            InstantMovieTimeSliderButton = 0;

            WatchFromHistoryList = 0;
            StaticPlay = 0;
            BackButtonClick = 0;

            // HistoryCount starts at 1000, not zero.
            HistoryCount = 1000;
            DeleteCount = 1;
            TheMasterIndex = 0;

            InstallationCode = "";
            AuthorizationCode = "";

            TheRegistrationKey = "";
            TheRegistrationKey1 = "";
            TheRegistrationKey2 = "";
            TheRegistrationKey3 = "";
            TheRegistrationKey4 = "";
            TheRegistrationKey5 = "";
            TheRegistrationKey6 = "";
            TheRegistrationKey7 = "";
            TheRegistrationKey8 = "";
            TheRegistrationKey9 = "";
            TheRegistrationKey10 = "";
            TheRegistrationKey11 = "";
            TheRegistrationKey12 = "";
            TheRegistrationKey13 = "";
            TheRegistrationKey14 = "";
            TheRegistrationKey15 = "";

            TheRegKeyTestCode = "";

            TheProductKey = "";
            SingleCourseCode = "";

            // DateAndTime.TimeString and DateString follow the system's formats, so this text
            // depends on the machine's settings.
            TheDate = DateAndTime.TimeString + "-" + DateAndTime.DateString;

            FormLocation = "";
            TrialMode = 1;

            wc = new System.Net.WebClient();

            CDDrive = "";
            ControlVisibility = "Hide Controls";
            StartTheCourseClicked = 0;
            InstallDriveLetter = "";
            LLFlag = 0;
            ComputerName = "";

            Course1_OKStatus = false;
            Course2_OKStatus = false;
            Course3_OKStatus = false;
            Course4_OKStatus = false;
            Course5_OKStatus = false;
            Course6_OKStatus = false;
            Course7_OKStatus = false;
            Course8_OKStatus = false;
            Course9_OKStatus = false;
            Course10_OKStatus = false;
            Course11_OKStatus = false;
            Course12_OKStatus = false;
            Course13_OKStatus = false;
            Course14_OKStatus = false;
            Course15_OKStatus = false;

            WorkOnline = true;

            CADSoftwareAbbreviation = "";

            SpeedButtonMouseDown = false;
            SpeedButtonMouseOffset = 0;
            SpeedBarCursorX = 0;
            VolumeButtonMouseDown = false;
            VolumeButtonMouseOffset = 0;
            VolumeBarCursorX = 0;
            MovieSliderButtonMouseDown = false;
            MovieSliderMouseOffset = 0;

            InitializeComponent();
        }

        /// <summary>
        /// Maps a four-digit code to a bundle or course name. An unknown code leaves
        /// PotentialCourseName as it was, so a caller can see a name left over from an earlier
        /// call.
        /// </summary>
        private void GetPotentialCourseName(string CourseCodeName)
        {
            switch (CourseCodeName)
            {
                case "0528":
                    {
                        PotentialCourseName = "SolidWorks 2018: Advanced Bundle";
                        break;
                    }
                case "0601":
                    {
                        PotentialCourseName = "SolidWorks 2018: Expert Bundle";
                        break;
                    }
                case "0602":
                    {
                        PotentialCourseName = "SolidWorks 2018: Deluxe Bundle";
                        break;
                    }
                case "0603":
                    {
                        PotentialCourseName = "SolidWorks 2018: All-In-One Bundle";
                        break;
                    }
                case "0604":
                    {
                        PotentialCourseName = "SolidWorks 2018: Professional Modeling";
                        break;
                    }
                case "0605":
                    {
                        PotentialCourseName = "SolidWorks 2018: Advanced Parts and Assemblies";
                        break;
                    }
                case "0606":
                    {
                        PotentialCourseName = "SolidWorks 2018: Mechanical Drawings";
                        break;
                    }
                case "0607":
                    {
                        PotentialCourseName = "SolidWorks 2018: Sheet Metal Design";
                        break;
                    }
                case "0608":
                    {
                        PotentialCourseName = "SolidWorks 2018: FEA Made Simple";
                        break;
                    }
            }
        }

        private ZipEvents m_events
        {
            get
            {
                return _m_events;
            }
            // Synchronized puts a lock on this Form instance for the setter, so assignments from
            // other threads are serialized; the getter takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_events = value;
            }
        }

        private System.Net.WebClient wc
        {
            get
            {
                return _wc;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _wc = value;
            }
        }

        /// <summary>
        /// Size is restored from settings before the single-instance check, so a second copy also
        /// resizes briefly before it exits.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string HaltMessage = "Only one instance of the Lesson Player" + "\r\n" + "can be open." + "\r\n" + " " + "\r\n" + "Click the course icon in the task bar" + "\r\n" + "on the bottom of your monitor" + "\r\n" + "screen to open the course.";

            PurchaseButtonPanel.Visible = false;
            RegisterButtonPanel.Visible = false;

            ComputerName = Dns.GetHostName();
            Size = TrainingSW2018.My.MySettingsProperty.Settings.Form_Size;

            // The running process counts itself, so more than one match means another copy is
            // already open.
            if (Process.GetProcessesByName(TheAppPathFolder).Length > 1)
            {
                MessageBox.Show(HaltMessage, "The course is already open.");
                // Application.Exit posts the shutdown; Load still returns normally and
                // StartTheCourse is not called on this path.
                Application.Exit();
            }
            else
                StartTheCourse();
        }

        /// <summary>
        /// Fires on every move while dragging, so SaveFormLocation runs many times for a single
        /// drag.
        /// </summary>
        private void Form1_LocationChanged(object sender, EventArgs e)
        {
            SaveFormLocation();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The size is stored here and read back in Form1_Load on the next start.
            TrainingSW2018.My.MySettingsProperty.Settings.Form_Size = Size;

            // The IDs 100 to 500 must match those used when the hotkeys were registered and the
            // cases in WndProc. The return values are discarded, so an ID that was never
            // registered just fails quietly.
            _ = UnregisterHotKey(Handle, 100);
            _ = UnregisterHotKey(Handle, 200);
            _ = UnregisterHotKey(Handle, 300);
            _ = UnregisterHotKey(Handle, 400);
            _ = UnregisterHotKey(Handle, 500);

            // With no AppPath there is no Support folder to write into, so the last lesson is not
            // saved.
            if ((AppPath ?? "") != "")
            {
                // The combo box is reused as a one-item container so SaveComboBox writes just the
                // master index to the file.
                MasterIndexComboBox.Items.Clear();
                MasterIndexComboBox.Items.Add(TheMasterIndex);
                SaveComboBox(MasterIndexComboBox, AppPath + @"\Support\Control\MasterIndex.txt");
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Global hotkeys arrive here even when the window has no focus; WParam carries the ID
            // given at registration.
            if (m.Msg == WM_HOTKEY)
            {
                IntPtr ID = m.WParam;
                // The ID is matched as text, so the case labels must be the decimal form of the
                // registered IDs.
                switch (ID.ToString())
                {
                    case "100":
                        {
                            PlayButtonWasClicked();
                            break;
                        }
                    case "200":
                        {
                            NextButtonWasClicked();
                            break;
                        }
                    case "300":
                        {
                            BackButtonWasClicked();
                            break;
                        }
                    case "400":
                        {
                            StepLessonBack();
                            break;
                        }
                    case "500":
                        {
                            StepLessonForward();
                            break;
                        }
                }
            }

            // Always called, including for handled hotkeys, so every other message still gets
            // default processing.
            base.WndProc(ref m);
        }

        private void ShortCutKeyButton_Click(object sender, EventArgs e)
        {
            // ButtonClick runs before the panel is toggled, so whatever it does happens on both
            // show and hide.
            ButtonClick();
            if (ShortCutKeyPanel.Visible)
                ShortCutKeyPanel.Visible = false;
            else
                ShortCutKeyPanel.Visible = true;
        }
    }
}
