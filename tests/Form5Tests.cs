/*
 * Tests Form5 under xUnit: each test opens it through Open with a topic number and culture, then
 * checks the text box content or that clicking the button disposes the form.
 */
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using passg;
using Xunit;

public class Form5Tests {
    // Opens the help window as Program does, with m_type set before it is shown, and pumps
    // messages until the timer has filled the text box or three seconds have passed.
    static Form5 Open(int type, string culture) {
        CultureInfo saved=Thread.CurrentThread.CurrentCulture;
        // The thread culture stays switched while messages are pumped, so the timer fills the text
        // in that culture's language; finally restores it even if Show throws.
        Thread.CurrentThread.CurrentCulture=new CultureInfo(culture);
        try {
            Form5 form=new Form5();
            form.m_type=type;
            form.Show();
            Stopwatch watch=Stopwatch.StartNew();
            // Empty text is the wait condition, so for topic 4 the loop runs the full three
            // seconds.
            while (form.Controls["textBox1"].Text=="" && watch.ElapsedMilliseconds<3000) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return form;
        }
        finally {
            Thread.CurrentThread.CurrentCulture=saved;
        }
    }

    /// <summary>
    /// Each row needs its phrase only somewhere in the text, not as the whole text.
    /// </summary>
    [Theory]
    [InlineData(0, "en-US", "Index 'n' is shown.")]
    [InlineData(0, "fi-FI", "Näytettävä indeksi on 'n'.")]
    [InlineData(1, "en-US", "'i' is the index of the created password word")]
    [InlineData(1, "fi-FI", "'i' luodun sanan indeksi salalauseessa")]
    [InlineData(2, "en-US", "hexadecimal, base64 or numeric representation of C2")]
    [InlineData(2, "fi-FI", "hex, base64 tai numeerinen esitysmuoto C2'sta")]
    [InlineData(3, "en-US", "The Diceware list is in the traditional Diceware form")]
    [InlineData(3, "fi-FI", "Diceware lista on tunnetussa Diceware -muodossa")]
    public void EachTopicShowsItsTextInTheCulturesLanguage(int type, string culture, string phrase) {
        using (Form5 form=Open(type, culture)) {
            Assert.Contains(phrase, form.Controls["textBox1"].Text);
        }
    }

    [Fact]
    public void TopicOutsideZeroToThreeLeavesTheTextEmpty() {
        using (Form5 form=Open(4, "en-US")) {
            Assert.Equal("", form.Controls["textBox1"].Text);
        }
    }

    [Fact]
    public void ButtonClosesTheWindow() {
        Form5 form=Open(0, "en-US");
        ((Button)form.Controls["button1"]).PerformClick();
        // A form opened with Show is disposed when it closes, so IsDisposed proves the button
        // closed it.
        Assert.True(form.IsDisposed);
    }
}
