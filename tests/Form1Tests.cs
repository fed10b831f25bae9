using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AxWMPLib;
using TrainingSW2018;
using WMPLib;
using Xunit;

public class Form1Tests
{
    // The program looks for its course beside itself: here, beside the test assembly.
    private static readonly string Support = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Support");

    /// <summary>
    /// null removes the course. An empty string builds the folders and movies but no
    /// MasterIndex.txt. Any other text becomes that file's contents.
    /// </summary>
    private static void Course(string MasterIndex)
    {
        if (Directory.Exists(Support))
            Directory.Delete(Support, true);
        if (MasterIndex == null)
            return;
        Directory.CreateDirectory(Path.Combine(Support, "Control"));
        Directory.CreateDirectory(Path.Combine(Support, "Movies"));
        // Written out of alphabetical order, so the order the test sees comes from the sorted list
        // box.
        foreach (string Movie in new[] { "c.wmv", "a.wmv", "b.wmv" })
            File.WriteAllText(Path.Combine(Support, "Movies", Movie), "");
        if (MasterIndex != "")
            File.WriteAllText(Path.Combine(Support, "Control", "MasterIndex.txt"), MasterIndex);
    }

    private static Form1 Open()
    {
        var Form = new Form1();
        Form.Show();
        // Lets queued window messages run before the test inspects the form.
        Application.DoEvents();
        return Form;
    }

    private static T Find<T>(Form Form, string Name) where T : Control
    {
        // Searches nested controls too. Indexing throws if no control has the name.
        return (T)Form.Controls.Find(Name, true)[0];
    }

    private static void Hotkey(Form1 Form, int ID)
    {
        // WndProc is protected, so it is reached by reflection. 0x312 is WM_HOTKEY, with the
        // hotkey ID passed in wParam.
        typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Form, new object[] { Message.Create(Form.Handle, 0x312, (IntPtr)ID, IntPtr.Zero) });
    }

    [Fact]
    public void StartListsTheLessonsInOrderAndSelectsTheLastLesson()
    {
        Course("1");
        var Form = Open();
        var Lessons = Find<ListBox>(Form, "LessonListBox");
        Assert.Equal(new object[] { "a.wmv", "b.wmv", "c.wmv" }, System.Linq.Enumerable.Cast<object>(Lessons.Items));
        // MasterIndex.txt holds a zero-based lesson index, so "1" selects b.wmv.
        Assert.Equal(1, Lessons.SelectedIndex);
        Form.Close();
    }

    [Fact]
    public void ClosingSavesTheLessonAndTheNextStartSelectsIt()
    {
        Course("");
        var Form = Open();
        Find<ListBox>(Form, "LessonListBox").SelectedIndex = 2;
        Form.Close();
        // No index file existed, so closing must have created it.
        Assert.Equal("2", File.ReadAllText(Path.Combine(Support, "Control", "MasterIndex.txt")).Trim());
        Form = Open();
        Assert.Equal(2, Find<ListBox>(Form, "LessonListBox").SelectedIndex);
        Form.Close();
    }

    [Fact]
    public void WithoutACourseThereAreNoLessonsPlayDoesNothingAndNothingIsWritten()
    {
        Course(null);
        var Form = Open();
        Assert.Empty(Find<ListBox>(Form, "LessonListBox").Items);
        Find<Button>(Form, "PlayButton").PerformClick();
        Assert.Equal("", Find<AxWindowsMediaPlayer>(Form, "MoviePlayer").URL);
        Form.Close();
        // Without a course, closing must not create the Support folder.
        Assert.False(Directory.Exists(Support));
    }

    [Fact]
    public void TheWindowOpensWherePlacedAndAtTheSizeItWasClosedWith()
    {
        Course(null);
        var Form = Open();
        Form.Location = new Point(150, 120);
        Form.Size = new Size(640, 480);
        Form.Close();
        Form = Open();
        // Location and size carry over from one form instance to the next.
        Assert.Equal(new Point(150, 120), Form.Location);
        Assert.Equal(new Size(640, 480), Form.Size);
        Form.Close();
    }

    [Fact]
    public void PlayerButtonsAndHotkeysPlayPauseChangeAndStepTheLesson()
    {
        Course("0");
        var Form = Open();
        var Player = Find<AxWindowsMediaPlayer>(Form, "MoviePlayer");
        var Play = Find<Button>(Form, "PlayButton");
        var Next = Find<Button>(Form, "NextButton");
        var Back = Find<Button>(Form, "BackButton");

        Play.PerformClick();
        Assert.EndsWith("a.wmv", Player.URL);
        Assert.Equal(WMPPlayState.wmppsPlaying, Player.playState);
        Play.PerformClick();
        Assert.Equal(WMPPlayState.wmppsPaused, Player.playState);
        Hotkey(Form, 100);
        Assert.Equal(WMPPlayState.wmppsPlaying, Player.playState);

        Next.PerformClick();
        Assert.EndsWith("b.wmv", Player.URL);
        Hotkey(Form, 200);
        Next.PerformClick();
        Assert.EndsWith("c.wmv", Player.URL);
        Back.PerformClick();
        Assert.EndsWith("b.wmv", Player.URL);
        Hotkey(Form, 300);
        Back.PerformClick();
        Assert.EndsWith("a.wmv", Player.URL);
        Assert.Equal(WMPPlayState.wmppsPlaying, Player.playState);

        Hotkey(Form, 500);
        Hotkey(Form, 500);
        Hotkey(Form, 400);
        // The lesson was just loaded, so 0 + 5 + 5 - 5 = 5 seconds.
        Assert.Equal(5, Player.Ctlcontrols.currentPosition);
        Form.Close();
    }

    [Fact]
    public void ShortcutKeysButtonShowsAndHidesTheHotkeyList()
    {
        Course(null);
        var Form = Open();
        var Button = Find<Button>(Form, "ShortCutKeyButton");
        Button.PerformClick();
        Assert.True(Find<Panel>(Form, "ShortCutKeyPanel").Visible);
        Button.PerformClick();
        Assert.False(Find<Panel>(Form, "ShortCutKeyPanel").Visible);
        Form.Close();
    }
}
