/*
 * Tests the orders panel end to end against a shop server process that the ShopStandIn fixture
 * starts once for the whole class. Every test body runs on one STA thread that acts as the
 * program's UI thread. Helpers answer the modal dialogs the panel opens and pump messages until
 * its asynchronous work finishes. HostDown is swapped in as the default web proxy to make one host
 * unreachable, so each failure message can be checked. Controls are found by their designer names,
 * and results are read from the list, labels, text boxes and Form2 windows.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Gem_box;
using Xunit;

/// <summary>Runs the shop stand-in for the tests and points the app's requests at it.</summary>
public class ShopStandIn : IDisposable
{
    /// <summary>
    /// Folder of the shop script; tests also read the files the shop serves from it.
    /// </summary>
    public readonly string Folder;
    readonly Process process;

    public ShopStandIn()
    {
        // Walks up from the test binaries' folder, one parent at a time, until a folder with
        // stubs/shop below it is found.
        string top = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(top, "stubs", "shop")))
            top = Path.GetDirectoryName(top);
        Folder = Path.Combine(top, "stubs", "shop");
        // Binding to port 0 lets the system pick a free port; the listener stops at once so the
        // python process can take that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Folder, "shop.py") + "\" " + port) { UseShellExecute = false });
        // Polls the port every 100 ms until the process accepts a connection; after 100 failed
        // tries the exception filter no longer matches, and the SocketException ends the fixture.
        for (int tries = 0; ; tries++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) when (tries < 100) { Thread.Sleep(100); }
        }
        // Routes plain HTTP requests through the shop process as their proxy, so requests to the
        // shop's hosts reach it whatever their host name.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
    }

    /// <summary>
    /// Killing the process frees the port; xUnit calls this once, after the class's last test.
    /// </summary>
    public void Dispose() => process.Kill();
}

/// <summary>Sends one host's requests to a closed port, as when that server is down, and the rest on.</summary>
public class HostDown : IWebProxy
{
    readonly string host;
    readonly IWebProxy rest;

    public HostDown(string host, IWebProxy rest) { this.host = host; this.rest = rest; }
    /// <summary>
    /// A loopback proxy on port 1, where nothing is expected to listen, makes each request to the
    /// chosen host fail to connect; other hosts use the wrapped proxy.
    /// </summary>
    public Uri GetProxy(Uri uri) => uri.Host == host ? new Uri("http://127.0.0.1:1") : rest.GetProxy(uri);
    /// <summary>
    /// Never bypassing makes every request consult GetProxy, so the chosen host can't slip past it.
    /// </summary>
    public bool IsBypassed(Uri uri) => false;
    public ICredentials Credentials { get; set; }
}

public class OrdersPanelTests : IClassFixture<ShopStandIn>
{
    /// <summary>
    /// The panel's two failure messages, compared verbatim with the text of its message boxes.
    /// </summary>
    const string NoConnection = "ارتباط برقرار نشد اینترنت خود را چک کنید";
    const string LoadFailed = "دریافت با مشکل مواجه شده است لطفا بعدا مجددا امتحان کنید";
    readonly ShopStandIn shop;
    Form1 form;

    public OrdersPanelTests(ShopStandIn shop) { this.shop = shop; }

    // The tests drive the window on one thread of their own, as the program's UI thread does.
    static readonly BlockingCollection<Action> uiWork = StartUiThread();

    /// <summary>
    /// Runs once, when the class is first used; the thread takes queued actions in order, so tests
    /// never touch a window at the same time.
    /// </summary>
    static BlockingCollection<Action> StartUiThread()
    {
        var work = new BlockingCollection<Action>();
        var thread = new Thread(() =>
        {
            // With this context set, code that captures the current context posts its callbacks
            // back to this thread, as in the running program.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            foreach (Action action in work.GetConsumingEnumerable()) action();
        }) { IsBackground = true };
        // Windows Forms dialogs need an STA thread, and the apartment must be set before Start.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return work;
    }

    static void OnUiThread(Action test)
    {
        Exception failure = null;
        var done = new ManualResetEventSlim();
        uiWork.Add(() =>
        {
            try { test(); }
            catch (Exception e) { failure = e; }
            finally
            {
                // Disposes the forms left open, also after a failure, so the next test finds none;
                // the list copy keeps OpenForms from changing while it is enumerated.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Dispose();
                done.Set();
            }
        });
        done.Wait();
        // Rethrows on the xUnit thread with the original stack trace, so the test reports the real
        // failure.
        if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
    }

    // Runs the action and answers the modal window it opens: a message box is read and closed,
    // a save dialog gets savePath. Returns the message, or the dialog's file type, or null.
    static string Answered(Action action, string savePath = null)
    {
        string shown = null;
        // A Windows Forms timer ticks on this thread, and modal dialogs pump messages, so the tick
        // runs while the action is blocked inside the dialog.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The last modal form is the dialog just opened; ticks before any dialog opens do
            // nothing.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null) return;
            // Stopping at the first dialog means one call answers only that dialog.
            timer.Stop();
            // Matching the exact type skips derived combo boxes; two plain ones mark the save
            // dialog, whose first shows the file type and whose second takes the file name.
            var boxes = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
            if (boxes.Count == 2)
            {
                shown = boxes[0].Text;
                boxes[1].Text = savePath;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            }
            else
            {
                // A message box form keeps its text in a private field named msgbox_text, read
                // here by reflection.
                shown = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                dialog.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        // Stays null when the action finishes without opening a modal dialog.
        return shown;
    }

    // Runs the action while one host of the shop is down and returns the message it shows.
    static string WhileDown(string host, Action action)
    {
        // The previous proxy both handles the other hosts' requests and is restored afterwards,
        // even when the action throws.
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new HostDown(host, proxy);
        try { return Answered(action); }
        finally { WebRequest.DefaultWebProxy = proxy; }
    }

    static void WaitFor(Func<bool> done)
    {
        DateTime until = DateTime.Now.AddSeconds(15);
        while (!done())
        {
            Assert.True(DateTime.Now < until, "timed out");
            // The test holds the UI thread, so messages are pumped here to let the panel's
            // background callbacks reach their controls; after 15 seconds the assertion fails.
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    string Start(string client) => Answered(() =>
    {
        // The id is static and must be set before Form1 builds the panel; Show then raises the
        // panel's Load, and Answered returns its message if one is shown.
        Form1.clientid = client;
        form = new Form1();
        form.Show();
    });

    /// <summary>
    /// Find also searches nested controls; Single fails if the name matches no control or several.
    /// </summary>
    T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    TextBox Box(int number) => Get<TextBox>("bunifuTextBox" + number);
    ListView List => Get<ListView>("listView1");
    void Click(string button) => Get<Button>(button).PerformClick();
    /// <summary>
    /// Each item becomes id:imageKey, so "101:corel.png 104:ghalamerr.png" reads as two orders with
    /// their state icons.
    /// </summary>
    string Listed() => string.Join(" ", List.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageKey));

    void Search(string number, bool corel, bool pen)
    {
        Box(1).Text = number;
        Get<CheckBox>("bunifuCheckbox1").Checked = corel;
        Get<CheckBox>("bunifuCheckbox2").Checked = pen;
        Click("bunifuButton1");
    }

    // Selects one listed order, as a click on it does.
    void Open(string id)
    {
        // Clearing first makes the selection raise SelectedIndexChanged even when the same order
        // is opened again.
        List.SelectedItems.Clear();
        List.Items.Cast<ListViewItem>().First(i => i.Text == id).Selected = true;
    }

    // Lists every order of the client, whatever its day.
    void ListAll()
    {
        Click("bunifuImageButton1");
        Click("bunifuButton1");
    }

    static string Form2Text()
    {
        // Form2 is shown without blocking, so Answered never sees it; its label is its only
        // control.
        Form2 shown = Application.OpenForms.OfType<Form2>().Last();
        string text = shown.Controls[0].Text;
        shown.Close();
        return text;
    }

    [Fact]
    public void Start_SetsTodayAndBothTypesForAKnownClient() => OnUiThread(() =>
    {
        Assert.Null(Start("1001"));
        Assert.True(form.Visible);
        Assert.Equal(DateTime.Today, Get<DateTimePicker>("bunifuDatepicker1").Value.Date);
        Assert.True(Get<CheckBox>("bunifuCheckbox1").Checked && Get<CheckBox>("bunifuCheckbox2").Checked);
        Assert.False(Get<Button>("bunifuButton3").Visible);
    });

    [Fact]
    public void Start_WarnsWhenTheShopDoesNotAnswer() => OnUiThread(() =>
    {
        // An unknown client and an unreachable shop show the same warning.
        Assert.Equal(NoConnection, Start("9999"));
        form.Dispose();
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
        try { Assert.Equal(NoConnection, Start("1001")); }
        finally { WebRequest.DefaultWebProxy = proxy; }
    });

    [Fact]
    public void Search_ListsTheClientsMatchingOrdersWithTheirStateIcons() => OnUiThread(() =>
    {
        Start("1001");
        Click("bunifuButton1");
        // Right after start the filters are today and both types, so only today's two orders
        // appear.
        Assert.Equal("101:corel.png 104:ghalamerr.png", Listed());
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), List.Items[0].ToolTipText);
        Click("bunifuImageButton1");
        // After reset the day no longer filters, so each type lists its orders of every day.
        Search("", false, true);
        Assert.Equal("104:ghalamerr.png 105:ghalam.png 108:ghalamoff.png", Listed());
        Search("", true, false);
        Assert.Equal("101:corel.png 102:corel.png 103:coreloff.png 106:corelerr.png 109:corel.png 110:corel.png", Listed());
        Search("102", true, true);
        Assert.Equal("102:corel.png", Listed());
        Search("201", true, true);
        Assert.Equal("", Listed());
        // Setting a day makes it filter again: five days back, only order 103 matches.
        Get<DateTimePicker>("bunifuDatepicker1").Value = DateTime.Today.AddDays(-5);
        Search("", true, false);
        Assert.Equal("103:coreloff.png", Listed());
        Search("", false, false);
        Assert.Equal("", Listed());
        // With the shop host down, searching shows LoadFailed.
        Assert.Equal(LoadFailed, WhileDown("shop.example", () => Search("", true, true)));
    });

    [Fact]
    public void OpenOrder_ShowsItsDetailsPhotoAndDownload() => OnUiThread(() =>
    {
        Start("1001");
        ListAll();
        Open("101");
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Get<Label>("bunifuLabel2").Text);
        Assert.Equal("حلقه چه 18", Get<Label>("bunifuLabel3").Text);
        Assert.Equal("حلقه با نام سارا", Box(3).Text);
        Assert.True(Get<Button>("bunifuButton3").Visible);
        PictureBox photo = Get<PictureBox>("pictureBox1");
        // The photo arrives asynchronously, so messages are pumped until its 160 pixel width
        // shows.
        WaitFor(() => photo.Image?.Width == 160);
        Open("102");
        Assert.Equal("دستبندی", Get<Label>("bunifuLabel3").Text);
        Assert.Equal(64, photo.Image.Width);
        Open("103");
        Assert.Equal("آویزی", Get<Label>("bunifuLabel3").Text);
        // Order 103 has the coreloff icon and offers no download.
        Assert.False(Get<Button>("bunifuButton3").Visible);
        Open("104");
        Assert.Equal("انگشتری", Get<Label>("bunifuLabel3").Text);
        // Order 104 is in the error state: box 2 holds its note and no report can be entered.
        Assert.Equal("عکس واضح نیست", Box(2).Text);
        Assert.False(Box(8).Enabled);
    });

    [Fact]
    public void OpenOrder_PlacesFaultReportsAndOpensTheEntryWhileAnotherIsAllowed() => OnUiThread(() =>
    {
        Start("1001");
        ListAll();
        Open("101");
        Assert.True(Box(8).Enabled && Get<Button>("bunifuButton2").Enabled);
        Open("102");
        // Order 102 shows its report in box 4 and its reply in box 5, and the entry stays open.
        Assert.Equal("حروف جابجا شده|اصلاح شد|", Box(4).Text + "|" + Box(5).Text + "|" + Box(6).Text);
        Assert.True(Box(8).Enabled);
        Open("110");
        Assert.Equal("فونت اشتباه است", Box(4).Text);
        // A report that still has no reply closes the entry.
        Assert.False(Box(5).Enabled || Box(8).Enabled);
        Open("109");
        Assert.Equal("رنگ اشتباه است", Box(6).Text);
        // A second stored report, shown in box 6, closes the entry and the report button.
        Assert.False(Box(7).Enabled || Box(8).Enabled || Get<Button>("bunifuButton2").Enabled);
    });

    [Fact]
    public void OpenOrder_WarnsForAnUnknownOrderAndDeselectingClearsThePanel() => OnUiThread(() =>
    {
        Start("1001");
        ListAll();
        // An id the shop doesn't know is added straight to the list to draw the warning.
        List.Items.Add("999");
        Assert.Equal(LoadFailed, Answered(() => Open("999")));
        // Details come from the order host, so its outage also shows LoadFailed.
        Assert.Equal(LoadFailed, WhileDown("orders.example", () => Open("101")));
        Open("102");
        // Deselecting empties the labels, boxes and photo and hides the download button.
        List.SelectedItems.Clear();
        Assert.Equal("", Get<Label>("bunifuLabel2").Text + Box(3).Text + Box(4).Text + Box(5).Text);
        Assert.Null(Get<PictureBox>("pictureBox1").Image);
        Assert.False(Get<Button>("bunifuButton3").Visible || Box(8).Enabled);
    });

    [Fact]
    public void ReportFault_IsStoredAndTheOrderReloadsWithIt() => OnUiThread(() =>
    {
        Start("1002");
        ListAll();
        Open("201");
        // The ampersand checks that report text survives being sent and read back.
        Box(8).Text = "تاریخ اشتباه & ناقص";
        // With the host that takes reports down, LoadFailed is shown and nothing is stored, so the
        // next click succeeds.
        Assert.Equal(LoadFailed, WhileDown("www.orders.example", () => Click("bunifuButton2")));
        Click("bunifuButton2");
        Assert.Equal("ثبت خرابی انجام شد طرح روی همین فایل جایگذین خواهد شد", Form2Text());
        // The order reloads after storing, so box 4 shows the report and the entry closes.
        Assert.Equal("تاریخ اشتباه & ناقص", Box(4).Text);
        Assert.False(Box(8).Enabled);
        // Stored, though the order then fails to reload.
        Open("204");
        Box(8).Text = "نام ناقص";
        // With only the order host down, the report is still stored and Form2 confirms it, while
        // the reload shows LoadFailed.
        Assert.Equal(LoadFailed, WhileDown("orders.example", () => Click("bunifuButton2")));
        Assert.Equal("ثبت خرابی انجام شد طرح روی همین فایل جایگذین خواهد شد", Form2Text());
    });

    [Fact]
    public void ReportFault_PastTheLimitIsRefusedAndNotStored() => OnUiThread(() =>
    {
        Start("1002");
        ListAll();
        Open("202");
        Assert.True(Box(8).Enabled);
        // Meanwhile a second report reaches the shop from elsewhere.
        new WebClient().DownloadString("http://www.orders.example/manager/order/Error/send_error_win.php?id=202&error=other");
        Box(8).Text = "third";
        Click("bunifuButton2");
        // The panel's report is refused with Form2's message, and reopening shows the outside
        // report in box 6 instead of this one.
        Assert.Equal("شما بیش از 2 بار برای ثبت خرابی اقدام کرده اید", Form2Text());
        Open("202");
        Assert.Equal("other", Box(6).Text);
    });

    [Fact]
    public void Download_SavesTheOrdersFileByItsType() => OnUiThread(() =>
    {
        Start("1001");
        ListAll();
        ProgressBar progress = Get<ProgressBar>("bunifuProgressBar1");
        foreach (var order in new[] { new[] { "101", "JPG", "101.JPG" }, new[] { "102", "Zip", "102.zip" } })
        {
            Open(order[0]);
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-" + order[2]);
            // The save dialog's file type follows the order's file, JPG for 101 and Zip for 102;
            // the unique temp name keeps runs apart.
            Assert.Equal(order[1], Answered(() => Click("bunifuButton3"), saved));
            byte[] expected = File.ReadAllBytes(Path.Combine(shop.Folder, "files", order[2]));
            // ReadWrite sharing lets the file be read while the panel may still hold it open; the
            // download counts as done at 100 percent with a matching length.
            WaitFor(() => progress.Value == 100 && File.Exists(saved)
                && new FileStream(saved, FileMode.Open, FileAccess.Read, FileShare.ReadWrite).Length == expected.Length);
            Assert.Equal(expected, File.ReadAllBytes(saved));
            File.Delete(saved);
        }
    });

    [Fact]
    public void Download_ShowsTheFailureForAFileAddressThatCannotBeUsed() => OnUiThread(() =>
    {
        Start("1001");
        ListAll();
        Open("109");
        string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
        // Order 109's file address fails before anything is written, so the Form2 warning is
        // already open and no file exists.
        Assert.Equal("JPG", Answered(() => Click("bunifuButton3"), saved));
        Assert.Equal("فایل دانلودی وجود ندارد یا اشکالی در دانلود وجود دارد", Form2Text());
        Assert.False(File.Exists(saved));
        // The shop doesn't have order 110's file.
        Open("110");
        Answered(() => Click("bunifuButton3"), saved);
        // This failure shows up only after the download starts, so the test waits for Form2 to
        // open.
        WaitFor(() => Application.OpenForms.OfType<Form2>().Any());
        Assert.Equal("فایل دانلودی وجود ندارد یا اشکالی در دانلود وجود دارد", Form2Text());
        File.Delete(saved);
    });

    [Fact]
    public void Reset_RestoresTheFiltersAndAnOldDayWarns() => OnUiThread(() =>
    {
        Start("1001");
        DateTimePicker day = Get<DateTimePicker>("bunifuDatepicker1");
        // Picking a day 200 days back shows a warning, yet the picker keeps that day.
        Assert.Equal("تنها فایل های تا 5 ماه گذشته قابل مشاهده است", Answered(() => day.Value = DateTime.Today.AddDays(-200)));
        Assert.Equal(DateTime.Today.AddDays(-200), day.Value);
        Box(1).Text = "101";
        Get<CheckBox>("bunifuCheckbox2").Checked = false;
        Click("bunifuImageButton1");
        // Reset restores today, an empty number and both types.
        Assert.Equal(DateTime.Today, day.Value.Date);
        Assert.Equal("", Box(1).Text);
        Assert.True(Get<CheckBox>("bunifuCheckbox1").Checked && Get<CheckBox>("bunifuCheckbox2").Checked);
        Click("bunifuButton1");
        // After reset the search ignores the day and lists all nine of client 1001's orders.
        Assert.Equal(9, List.Items.Count);
    });
}
