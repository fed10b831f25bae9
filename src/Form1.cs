/*
 * Runs a one-window lesson player for training movies stored beside the program. On load it
 * refuses to run a second copy of the process. Otherwise StartTheCourse fills LessonListBox from
 * Support\Movies, reselects the lesson index saved in Support\Control\MasterIndex.txt and
 * registers five Ctrl+Alt hotkeys, which WndProc routes to the same play, next, back and step
 * routines the on-screen buttons call. TheMasterIndex follows the list selection and is written
 * back on closing. Form size and location go to the application settings.
 */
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
        private string CADSoftware, CourseAbbriviation, TheAppPathFolder, CADSoftwareRelease, CADSoftwareAbbreviation;
        private string BundleName1, BundleName2, BundleName3, BundleName4, BundleName5, BundleName6;
        private string SingleCourseName1, SingleCourseName2, SingleCourseName3, SingleCourseName4, SingleCourseName5,
            SingleCourseName6, SingleCourseName7, SingleCourseName8, SingleCourseName9, SingleCourseName10,
            SingleCourseName11, SingleCourseName12, SingleCourseName13, SingleCourseName14, SingleCourseName15;
        private string Bundle1, Bundle2, Bundle3, Bundle4, Bundle5, Bundle6;
        private string SingleCourseCode1, SingleCourseCode2, SingleCourseCode3, SingleCourseCode4, SingleCourseCode5,
            SingleCourseCode6, SingleCourseCode7, SingleCourseCode8, SingleCourseCode9, SingleCourseCode10,
            SingleCourseCode11, SingleCourseCode12, SingleCourseCode13, SingleCourseCode14, SingleCourseCode15;
        /// <summary>
        /// AppPath stays empty until StartTheCourse finds a Support folder under ThisPath.
        /// LessonMovie builds paths from it, and Form1_FormClosing saves the lesson index only when
        /// it is non-empty.
        /// </summary>
        private string CDCheckFile, ThisPath, AppPath, CommonAppPath, TheCourseName, OldCourseName, PotentialCourseName;
        private string InstallationCode, AuthorizationCode, TheRegKeyTestCode, TheProductKey, SingleCourseCode;
        private string TheRegistrationKey, TheRegistrationKey1, TheRegistrationKey2, TheRegistrationKey3,
            TheRegistrationKey4, TheRegistrationKey5, TheRegistrationKey6, TheRegistrationKey7, TheRegistrationKey8,
            TheRegistrationKey9, TheRegistrationKey10, TheRegistrationKey11, TheRegistrationKey12,
            TheRegistrationKey13, TheRegistrationKey14, TheRegistrationKey15;
        private string TheDate, FormLocation, CDDrive, ControlVisibility, InstallDriveLetter, ComputerName;
        private int MaxNumSingle, TotalMovieTime, CurrentMovieTime, InstantMovieTimeSliderButton;
        /// <summary>
        /// TheMasterIndex is the selected lesson index, shared by StartTheCourse (restores it),
        /// LessonListBox_SelectedIndexChanged (tracks it) and Form1_FormClosing (saves it).
        /// </summary>
        private int WatchFromHistoryList, StaticPlay, BackButtonClick, HistoryCount, DeleteCount, TheMasterIndex;
        private int TrialMode, StartTheCourseClicked, LLFlag;
        private int SpeedButtonMouseOffset, SpeedBarCursorX, VolumeButtonMouseOffset, VolumeBarCursorX, MovieSliderMouseOffset;
        private bool CourseInstalled, WorkOnline, SpeedButtonMouseDown, VolumeButtonMouseDown, MovieSliderButtonMouseDown;
        private bool Course1_OKStatus, Course2_OKStatus, Course3_OKStatus, Course4_OKStatus, Course5_OKStatus,
            Course6_OKStatus, Course7_OKStatus, Course8_OKStatus, Course9_OKStatus, Course10_OKStatus,
            Course11_OKStatus, Course12_OKStatus, Course13_OKStatus, Course14_OKStatus, Course15_OKStatus;
        private ZipEvents _m_events;
        private System.Net.WebClient _wc;

        /// <summary>
        /// WM_HOTKEY is the Win32 message posted to the window when a registered hotkey is pressed;
        /// its WParam carries the id given to RegisterHotKey.
        /// </summary>
        private const int WM_HOTKEY = 0x312;
        /// <summary>
        /// Win32 modifier flags; OR-ing them (1 | 2 = 3) asks for Ctrl and Alt held together.
        /// </summary>
        private const int MOD_ALT = 0x1;
        private const int MOD_CONTROL = 0x2;

        /// <summary>
        /// Registers a system-wide key combination for this window handle and returns false if it
        /// cannot, for example when another window already holds it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, Keys vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public Form1()
        {
            // Handlers are wired before InitializeComponent, so they are in place before any
            // control or the form itself exists on screen.
            Load += Form1_Load;
            LocationChanged += Form1_LocationChanged;
            FormClosing += Form1_FormClosing;
            ResizeEnd += Form1_ResizeEnd;
            Resize += Form1_Resize;

            CADSoftware = "SolidWorks";
            CourseAbbriviation = "SW2018";
            TheAppPathFolder = "TrainingSW2018";
            CADSoftwareRelease = "2018";

            BundleName1 = "SolidWorks 2018: Advanced Bundle"; // Advanced
            BundleName2 = "SolidWorks 2018: Expert Bundle";   // Expert
            BundleName3 = "SolidWorks 2018: Deluxe Bundle";   // Deluxe
            BundleName4 = "SolidWorks 2018: All-In-One Bundle";   // All-In-One
            BundleName5 = "";
            BundleName6 = "";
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

            // Plain concatenation: "SW2018" + "1001" + ".ENCRYPTED" gives "SW20181001.ENCRYPTED".
            CDCheckFile = CourseAbbriviation + "1001" + ".ENCRYPTED";

            m_events = new ZipEvents();

            // App_Path only reads the domain base directory, so it can run here before any control
            // is created.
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

            // Captured once at construction: VB's current time string, a hyphen, then the current
            // date string.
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

            // Runs last so the designer-created controls exist only after all fields are set.
            InitializeComponent();
        }

        /// <summary>
        /// Maps a four-character code to a display name in PotentialCourseName. An unmatched code
        /// leaves the previous value untouched, because the switch has no default branch.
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

        /// <summary>
        /// The Synchronized setter locks on this form instance while it assigns; the getter takes
        /// no lock.
        /// </summary>
        private ZipEvents m_events
        {
            get
            {
                return _m_events;
            }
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

        private void Form1_Load(object sender, EventArgs e)
        {
            // Lines are joined with CR-LF pairs; the lone space makes a blank-looking line in the
            // message box.
            string HaltMessage = "Only one instance of the Lesson Player" + "\r\n" + "can be open." + "\r\n" + " " + "\r\n" + "Click the course icon in the task bar" + "\r\n" + "on the bottom of your monitor" + "\r\n" + "screen to open the course.";

            PurchaseButtonPanel.Visible = false;
            RegisterButtonPanel.Visible = false;

            ComputerName = Dns.GetHostName();
            // Size is restored before the instance check, so a second copy also briefly takes the
            // saved size.
            Size = TrainingSW2018.My.MySettingsProperty.Settings.Form_Size;

            // GetProcessesByName counts every process with this name, the current one included, so
            // more than one means another copy is running. The check relies on the process being
            // named like TheAppPathFolder. On that branch StartTheCourse is skipped, no hotkeys
            // are registered and AppPath stays empty.
            if (Process.GetProcessesByName(TheAppPathFolder).Length > 1)
            {
                MessageBox.Show(HaltMessage, "The course is already open.");
                Application.Exit();
            }
            else
                StartTheCourse();
        }

        private void Form1_LocationChanged(object sender, EventArgs e)
        {
            SaveFormLocation();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes the current size back to the same setting Form1_Load reads.
            TrainingSW2018.My.MySettingsProperty.Settings.Form_Size = Size;

            // The ids match those registered in StartTheCourse. On a window that never registered
            // them the call fails, and the result is ignored.
            _ = UnregisterHotKey(Handle, 100);
            _ = UnregisterHotKey(Handle, 200);
            _ = UnregisterHotKey(Handle, 300);
            _ = UnregisterHotKey(Handle, 400);
            _ = UnregisterHotKey(Handle, 500);

            // Skipped when no Support folder was found, so a second copy that exits early does not
            // overwrite the saved index.
            if ((AppPath ?? "") != "")
            {
                // The combo box serves as a one-item buffer: its items are replaced by the index,
                // so SaveComboBox writes a single line, the one StartTheCourse reads back.
                MasterIndexComboBox.Items.Clear();
                MasterIndexComboBox.Items.Add(TheMasterIndex);
                SaveComboBox(MasterIndexComboBox, AppPath + @"\Support\Control\MasterIndex.txt");
            }
        }

        /// <summary>
        /// Intercepts hotkey messages for this window and passes every message, handled or not, on
        /// to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                // WParam is an IntPtr whose ToString gives the decimal id, so id 200 arrives as
                // "200". Unknown ids fall through without action.
                switch (m.WParam.ToString())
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

            base.WndProc(ref m);
        }

        /// <summary>
        /// Beeps, then toggles the shortcut panel's visibility.
        /// </summary>
        private void ShortCutKeyButton_Click(object sender, EventArgs e)
        {
            ButtonClick();
            if (ShortCutKeyPanel.Visible)
                ShortCutKeyPanel.Visible = false;
            else
                ShortCutKeyPanel.Visible = true;
        }

        /// <summary>
        /// The folder the program runs from, without a trailing separator.
        /// </summary>
        private string App_Path()
        {
            // BaseDirectory normally ends with a separator. Trimming it lets callers append
            // segments such as @"\Support" without doubling the backslash.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// The course lies beside the program in Support: the lessons are the files in
        /// Support\Movies, and Support\Control\MasterIndex.txt holds the last lesson watched.
        /// </summary>
        private void StartTheCourse()
        {
            // With no Support folder the list stays empty and AppPath stays empty, but the window
            // location and hotkeys are still set.
            if (System.IO.Directory.Exists(ThisPath + @"\Support"))
            {
                AppPath = ThisPath;
                // Support\Movies must exist when Support does, since GetFiles throws
                // DirectoryNotFoundException otherwise. Only file names are listed; LessonMovie
                // rebuilds the full path.
                foreach (string Movie in System.IO.Directory.GetFiles(AppPath + @"\Support\Movies"))
                    LessonListBox.Items.Add(System.IO.Path.GetFileName(Movie));

                if (System.IO.File.Exists(AppPath + @"\Support\Control\MasterIndex.txt"))
                    TheMasterIndex = Conversions.ToInteger(System.IO.File.ReadAllLines(AppPath + @"\Support\Control\MasterIndex.txt")[0]);
                // Guards an index saved when more lessons existed. With 12 lessons and a saved 12,
                // nothing is selected, and TheMasterIndex keeps 12 and is saved again on closing.
                if (TheMasterIndex < LessonListBox.Items.Count)
                    LessonListBox.SelectedIndex = TheMasterIndex;
            }

            // Assigning Location raises LocationChanged, which stores the same value back into the
            // settings.
            Location = TrainingSW2018.My.MySettingsProperty.Settings.Form_Location;

            // The IDs are the cases in WndProc.
            _ = RegisterHotKey(Handle, 100, MOD_CONTROL | MOD_ALT, Keys.P);
            _ = RegisterHotKey(Handle, 200, MOD_CONTROL | MOD_ALT, Keys.N);
            _ = RegisterHotKey(Handle, 300, MOD_CONTROL | MOD_ALT, Keys.B);
            _ = RegisterHotKey(Handle, 400, MOD_CONTROL | MOD_ALT, Keys.Left);
            _ = RegisterHotKey(Handle, 500, MOD_CONTROL | MOD_ALT, Keys.Right);
        }

        private void SaveFormLocation()
        {
            // Called from both LocationChanged and ResizeEnd, so the setting follows every move.
            TrainingSW2018.My.MySettingsProperty.Settings.Form_Location = Location;
        }

        /// <summary>
        /// Writes each item of the combo box to the file, one a line.
        /// </summary>
        private void SaveComboBox(ComboBox TheComboBox, string TheFile)
        {
            string[] Lines = new string[TheComboBox.Items.Count];
            for (int Index = 0; Index < Lines.Length; Index++)
                Lines[Index] = Conversions.ToString(TheComboBox.Items[Index]);
            // WriteAllLines creates or overwrites the file, and the target folder must already
            // exist. An int item such as 3 is written as "3".
            System.IO.File.WriteAllLines(TheFile, Lines);
        }

        /// <summary>
        /// Starts the selected lesson, or pauses and resumes it when it is already in the player.
        /// </summary>
        private void PlayButtonWasClicked()
        {
            // With nothing selected, SelectedIndex is -1 and there is no movie to play.
            if (LessonListBox.SelectedIndex < 0)
                return;

            string TheMovie = LessonMovie();
            // A different lesson is loaded by setting URL. For the lesson already loaded,
            // playState decides between pause and play, so the same key or button toggles
            // playback. A null URL counts as empty, so it never matches.
            if ((MoviePlayer.URL ?? "") != TheMovie)
                MoviePlayer.URL = TheMovie;
            else if (MoviePlayer.playState == WMPLib.WMPPlayState.wmppsPlaying)
                MoviePlayer.Ctlcontrols.pause();
            else
                MoviePlayer.Ctlcontrols.play();
        }

        /// <summary>
        /// The movie file of the selected lesson.
        /// </summary>
        private string LessonMovie()
        {
            // Joins AppPath, the movies folder and the selected file name. With no selection,
            // SelectedItem is null and ToString gives an empty string, leaving just the folder
            // path.
            return AppPath + @"\Support\Movies\" + Conversions.ToString(LessonListBox.SelectedItem);
        }

        private void NextButtonWasClicked()
        {
            // The bound stops at the last item: with 3 lessons, index 2 does not advance. The new
            // selection also updates TheMasterIndex through SelectedIndexChanged.
            if (LessonListBox.SelectedIndex < LessonListBox.Items.Count - 1)
            {
                LessonListBox.SelectedIndex += 1;
                // The URL is set directly, so the next lesson loads without going through the
                // play/pause toggle.
                MoviePlayer.URL = LessonMovie();
            }
        }

        private void BackButtonWasClicked()
        {
            // Stops at the first lesson, so index 0 stays put.
            if (LessonListBox.SelectedIndex > 0)
            {
                LessonListBox.SelectedIndex -= 1;
                MoviePlayer.URL = LessonMovie();
            }
        }

        private void StepLessonBack()
        {
            // currentPosition is in seconds, so each press moves the playback point back five
            // seconds.
            MoviePlayer.Ctlcontrols.currentPosition -= 5;
        }

        private void StepLessonForward()
        {
            // Moves the playback point five seconds ahead.
            MoviePlayer.Ctlcontrols.currentPosition += 5;
        }

        private void ButtonClick()
        {
            // Plays the system beep as audible click feedback. The hotkey paths in WndProc skip
            // it.
            Interaction.Beep();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Centres the panel in the client area: an 800×600 client and a 400×200 panel give a
            // location of (200, 200).
            ShortCutKeyPanel.Location = new Point((ClientSize.Width - ShortCutKeyPanel.Width) / 2, (ClientSize.Height - ShortCutKeyPanel.Height) / 2);
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            // ResizeEnd also fires when a drag-move ends, so the final location is saved then too.
            SaveFormLocation();
        }

        private void LessonListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection stores -1. That value is saved on closing, and StartTheCourse
            // later applies it as "no selection", since -1 is below any item count.
            TheMasterIndex = LessonListBox.SelectedIndex;
        }

        /// <summary>
        /// The three button handlers beep and then call the same routines the Ctrl+Alt hotkeys
        /// reach through WndProc.
        /// </summary>
        private void PlayButton_Click(object sender, EventArgs e)
        {
            ButtonClick();
            PlayButtonWasClicked();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            ButtonClick();
            NextButtonWasClicked();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            ButtonClick();
            BackButtonWasClicked();
        }
    }
}
