using System.Drawing;
using System.Windows.Forms;

namespace TrainingSW2018
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.MoviePlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.LessonListBox = new ListBox();
            this.BackButton = new Button();
            this.PlayButton = new Button();
            this.NextButton = new Button();
            this.ShortCutKeyButton = new Button();
            this.PurchaseButtonPanel = new Panel();
            this.RegisterButtonPanel = new Panel();
            this.ShortCutKeyPanel = new Panel();
            this.ShortCutKeyLabel = new Label();
            this.MasterIndexComboBox = new ComboBox();
            this.ShortCutKeyPanel.SuspendLayout();
            this.SuspendLayout();
            this.MoviePlayer.BackColor = Color.Black;
            this.MoviePlayer.Dock = DockStyle.Fill;
            this.MoviePlayer.ForeColor = Color.White;
            this.MoviePlayer.Name = "MoviePlayer";
            this.LessonListBox.Dock = DockStyle.Left;
            this.LessonListBox.Name = "LessonListBox";
            this.LessonListBox.Size = new Size(260, 480);
            this.LessonListBox.Sorted = true;
            this.LessonListBox.SelectedIndexChanged += new System.EventHandler(this.LessonListBox_SelectedIndexChanged);
            this.BackButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BackButton.Location = new Point(420, 480);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new Size(80, 30);
            this.BackButton.Text = "Back";
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            this.PlayButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.PlayButton.Location = new Point(505, 480);
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Size = new Size(80, 30);
            this.PlayButton.Text = "Play";
            this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            this.NextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.NextButton.Location = new Point(590, 480);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new Size(80, 30);
            this.NextButton.Text = "Next";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            this.ShortCutKeyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ShortCutKeyButton.Location = new Point(690, 480);
            this.ShortCutKeyButton.Name = "ShortCutKeyButton";
            this.ShortCutKeyButton.Size = new Size(100, 30);
            this.ShortCutKeyButton.Text = "Shortcut Keys";
            this.ShortCutKeyButton.Click += new System.EventHandler(this.ShortCutKeyButton_Click);
            this.PurchaseButtonPanel.Location = new Point(270, 480);
            this.PurchaseButtonPanel.Name = "PurchaseButtonPanel";
            this.PurchaseButtonPanel.Size = new Size(60, 30);
            this.RegisterButtonPanel.Location = new Point(335, 480);
            this.RegisterButtonPanel.Name = "RegisterButtonPanel";
            this.RegisterButtonPanel.Size = new Size(60, 30);
            this.ShortCutKeyPanel.BackColor = Color.White;
            this.ShortCutKeyPanel.BorderStyle = BorderStyle.FixedSingle;
            this.ShortCutKeyPanel.Controls.Add(this.ShortCutKeyLabel);
            this.ShortCutKeyPanel.Name = "ShortCutKeyPanel";
            this.ShortCutKeyPanel.Size = new Size(300, 130);
            this.ShortCutKeyPanel.Visible = false;
            this.ShortCutKeyLabel.Dock = DockStyle.Fill;
            this.ShortCutKeyLabel.Name = "ShortCutKeyLabel";
            this.ShortCutKeyLabel.Text = "Ctrl+Alt+P:  Play / Pause\r\nCtrl+Alt+N:  Next lesson\r\nCtrl+Alt+B:  Back\r\nCtrl+Alt+Left:  Step back 5 seconds\r\nCtrl+Alt+Right:  Step forward 5 seconds";
            this.MasterIndexComboBox.Name = "MasterIndexComboBox";
            this.MasterIndexComboBox.Visible = false;
            this.ClientSize = new Size(800, 520);
            this.Controls.Add(this.ShortCutKeyPanel);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.PlayButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.ShortCutKeyButton);
            this.Controls.Add(this.PurchaseButtonPanel);
            this.Controls.Add(this.RegisterButtonPanel);
            this.Controls.Add(this.MasterIndexComboBox);
            this.Controls.Add(this.MoviePlayer);
            this.Controls.Add(this.LessonListBox);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Lesson Player";
            this.ShortCutKeyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AxWMPLib.AxWindowsMediaPlayer MoviePlayer;
        private ListBox LessonListBox;
        private Button BackButton;
        private Button PlayButton;
        private Button NextButton;
        private Button ShortCutKeyButton;
        private Panel PurchaseButtonPanel;
        private Panel RegisterButtonPanel;
        private Panel ShortCutKeyPanel;
        private Label ShortCutKeyLabel;
        private ComboBox MasterIndexComboBox;
    }
}
