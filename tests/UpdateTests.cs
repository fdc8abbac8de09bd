/*
 * These tests cover the tile address update form. Auto-update fills six address boxes, and Save
 * stores them in the registry for the next start, while Cancel keeps the old addresses. When the
 * servers cannot be reached, auto-update falls back to the defaults, and GetVer reads a version
 * number from an address. Because Save writes to HKCU\Software\GoogleMap, the constructor copies
 * every value under that key. Dispose deletes the key and writes those values back, or leaves the
 * key absent if it did not exist before.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using 谷歌地图;

public class UpdateTests : MapTest
{
    const string Key = @"Software\GoogleMap";
    readonly Dictionary<string, object> saved;

    public UpdateTests()
    {
        RegistryKey key = Registry.CurrentUser.OpenSubKey(Key);
        if (key != null)
        {
            saved = new Dictionary<string, object>();
            foreach (string name in key.GetValueNames()) { saved[name] = key.GetValue(name); }
            key.Close();
        }
    }

    /// <summary>Puts the user's stored addresses back as they were.</summary>
    public override void Dispose()
    {
        // The false argument means no exception is raised when the key is already absent.
        Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        if (saved != null)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Key);
            foreach (var value in saved) { key.SetValue(value.Key, value.Value); }
            key.Close();
        }
        base.Dispose();
    }

    /// <summary>Opens 更新地图版本, presses 自动更新 and then the given button; returns the message and the six boxes.</summary>
    static string AutoUpdate(FormMain form, string button, List<string> boxes)
    {
        string said = null;
        // FormUpdate is answered by pressing buttons. Any other dialog is a message box whose text
        // is captured and answered OK, so the last message seen is the one returned.
        Ui.Answering(() => Ui.Click(form, "更新谷歌ditu版本ToolStripMenuItem"), dialog =>
        {
            if (dialog is FormUpdate)
            {
                Ui.Press(dialog, "自动更新");
                foreach (string box in new[] { "txt_GM_StarMap", "txt_GD_StarMap", "txt_GD_LandMap", "txt_GD_MapsMap", "txt_GD_StarMark", "txt_GD_LandMark" })
                {
                    boxes.Add(Ui.Get<TextBox>(dialog, box).Text);
                }
                Ui.Press(dialog, button);
            }
            else
            {
                said = Ui.Said(dialog);
                dialog.DialogResult = DialogResult.OK;
            }
        });
        return said;
    }

    [Fact]
    public void AutoUpdateReadsTheServedVersionsAndTheNextStartUsesTheSavedOnes()
    {
        FormMain form = Open();
        var boxes = new List<string>();
        Assert.Equal("更谷歌Ditu版本成功！\r\n更谷歌Maps版本成功！\r\n更新完成！", AutoUpdate(form, "保存", boxes));
        Assert.Equal(new[] {
            "http://khm0.google.com/kh/v=101&",
            "http://mt0.google.cn/vt/lyrs=s@121&gl=cn&",
            "http://mt0.google.cn/vt/lyrs=t@131&hl=zh-CN&gl=cn&",
            "http://mt0.google.cn/vt/imgtp=png32&lyrs=m@171&hl=zh-CN&gl=cn&",
            "http://mt0.google.cn/vt/imgtp=png32&lyrs=h@171&hl=zh-CN&gl=cn&",
            "http://mt0.google.cn/vt/imgtp=png32&lyrs=r@171&hl=zh-CN&gl=cn&" }, boxes);

        // Resetting the two addresses to their defaults before reopening proves that the new form
        // loads the saved values from the registry.
        GoogleMap.GM_StarMap = GoogleMap.GM_StarMap_Default;
        GoogleMap.GD_StarMark = GoogleMap.GD_StarMark_Default;
        Open();
        Assert.Equal(boxes[0], GoogleMap.GM_StarMap);
        Assert.Equal(boxes[4], GoogleMap.GD_StarMark);
        // The reopened form then requests tiles from the saved addresses.
        Assert.True(Requested("khm0.google.com/kh/v=101&") > 0);
        Assert.True(Requested("lyrs=h@171&") > 0);
    }

    [Fact]
    public void CancelKeepsTheOldAddresses()
    {
        FormMain form = Open();
        string before = GoogleMap.GD_LandMap;
        // The stored value is read before the update, so it can be compared after cancelling.
        string stored = new RegEdit("GoogleMap").GetString("GD_LandMap");
        AutoUpdate(form, "取消", new List<string>());

        Assert.Equal(before, GoogleMap.GD_LandMap);
        Assert.Equal(stored, new RegEdit("GoogleMap").GetString("GD_LandMap"));
    }

    [Fact]
    public void WithoutTheServersAutoUpdateFallsBackToTheDefaults()
    {
        FormMain form = Open();
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // All default web requests are routed to a local proxy on port 9, so the version lookups
        // fail. The finally block restores the proxy even if the helper throws.
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 9);
        var boxes = new List<string>();
        string said;
        try
        {
            said = AutoUpdate(form, "取消", boxes);
        }
        finally
        {
            WebRequest.DefaultWebProxy = proxy;
        }

        Assert.Equal("更新谷歌Ditu版本失败，将使用初始版本！\r\n更新谷歌Maps版本失败，将使用初始版本！\r\n更新完成！", said);
        Assert.Equal(GoogleMap.GM_StarMap_Default, boxes[0]);
        Assert.Equal(GoogleMap.GD_LandMark_Default, boxes[5]);
    }

    [Fact]
    public void GerVerReadsTheNumberAfterTheTagUpToAnAmpersandOrComma()
    {
        FormUpdate update = new FormUpdate();
        // "t@" is read up to the comma (126), and "r@" up to the ampersand (160).
        Assert.Equal(126, Ui.Call(update, "GetVer", "http://mt0.google.cn/vt/lyrs=t@126,r@160&hl=zh-CN", "t@"));
        Assert.Equal(160, Ui.Call(update, "GetVer", "http://mt0.google.cn/vt/lyrs=t@126,r@160&hl=zh-CN", "r@"));
        // An absent tag gives −1, and so does "v=101" with no ampersand or comma after it.
        Assert.Equal(-1, Ui.Call(update, "GetVer", "http://mt0.google.cn/vt/lyrs=t@126,r@160&hl=zh-CN", "h@"));
        Assert.Equal(-1, Ui.Call(update, "GetVer", "http://khm0.google.com/kh/v=101", "v="));
        update.Dispose();
    }
}
