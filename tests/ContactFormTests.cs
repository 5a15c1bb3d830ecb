/*
 * Drives the ContactForm module end to end against the running site: the View page's licence
 * messages, the Settings page's defaults and stored values, and the SendForm API. Settings are
 * stored by posting the Settings page through Site.UpdateSettings. The mail tests start an
 * aiosmtpd sink as a child process, point the stored SMTP settings at it, post a message, and read
 * the mail that the sink prints. Each test uses its own tab module id, from 101 to 104, so
 * settings stored by one test don't reach another.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests;

public class ContactFormTests
{
    /// <summary>
    /// Module is the name that page URLs and the API path use. Part is the repository folder that
    /// holds the module's .resx files.
    /// </summary>
    const string Module = "ContactForm", Part = "CytaNia.Modules.ContactForm";

    static string ViewText(string key) => Site.Resource(Part, "View.ascx", key);

    [Fact]
    public async Task ViewShowsTheLicenceMessageThatTheStoredSettingsCallFor()
    {
        string page = await Site.Get(Module, "", 101);
        Assert.Contains(ViewText("InvalidLicense.Text"), page);

        // With a key stored but the To address only a space, the no-email variant of the licence
        // message is expected. Once a real address is stored, the plain message returns and the
        // send button stays hidden.
        page = await Site.UpdateSettings(Module, 101, new() { ["txtLicenseKey"] = "AAAA-BBBB-CCCC-DDDD", ["txtToEmailAddress"] = " " });
        Assert.Contains(ViewText("InvalidLicense_NoEmail.Text"), page);

        page = await Site.UpdateSettings(Module, 101, new() { ["txtToEmailAddress"] = "owner@example.com" });
        Assert.Contains(ViewText("InvalidLicense.Text"), page);
        Assert.DoesNotContain(ViewText("InvalidLicense_NoEmail.Text"), page);
        Assert.DoesNotContain("btnSendForm", page);
    }

    [Fact]
    public async Task SettingsShowTheDefaultsThenEveryStoredValue()
    {
        string page = await Site.Get(Module, "Settings", 102);
        Assert.Contains(new Uri(Site.Url).Host, page);
        Assert.Contains("01.00.00", page);
        Assert.Contains("Please complete the form below. Required fields are marked with an asterisk (*)", page);
        Assert.Contains("Thank you for sending your message. I'll get back to you as soon as I can.", page);

        // A null value posts that checkbox unchecked, because UpdateSettings drops null fields the
        // way a browser omits an unticked box.
        page = await Site.UpdateSettings(Module, 102, new()
        {
            ["txtSMTPServer"] = "mail.example.com:587", ["txtSMTPUsername"] = "mailer", ["txtSMTPPassword"] = "s3cret",
            ["txtFromEmailAddress"] = "site@example.com", ["txtToEmailAddress"] = "owner@example.com",
            ["txtBCCEmailAddress"] = "archive@example.com", ["chkUseSSL"] = "on", ["ddAuthenticationType"] = "2",
            ["chkUseCaptcha"] = null, ["chkContactRequired"] = "on", ["txtHeadingText"] = "Write to us",
            ["txtThankYouMessage"] = "Thanks, we'll answer soon.",
        });
        Assert.Contains(ViewText("InvalidLicense.Text"), page);

        page = await Site.Get(Module, "Settings", 102);
        foreach (string value in new[] { "mail.example.com:587", "mailer", "s3cret", "site@example.com", "owner@example.com", "archive@example.com", "Write to us" })
            Assert.Contains("value=\"" + value + "\"", page);
        Assert.Contains("Thanks, we'll answer soon.</textarea>", page);
        Assert.Contains("selected=\"selected\" value=\"2\"", page);
        Assert.Matches("id=\"ctl00_chkUseSSL\"[^>]*checked", page);
        Assert.Matches("id=\"ctl00_chkContactRequired\"[^>]*checked", page);
        Assert.DoesNotMatch("id=\"ctl00_chkUseCaptcha\"[^>]*checked", page);
    }

    // Stores the mail settings through the Settings page, posts the form as contactform.js does,
    // and reads what Debian's SMTP sink printed.
    static async Task<(HttpResponseMessage Response, string Mail)> Send(int tabModuleId, string? useSsl)
    {
        // Port 0 lets the system pick a free port. The listener is stopped at once so that
        // aiosmtpd can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // -u keeps Python's output unbuffered, so each line the sink prints reaches StandardOutput
        // as soon as it is written.
        using var sink = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-u -m aiosmtpd -n -l 127.0.0.1:{port}") { RedirectStandardOutput = true })!;
        try
        {
            // Waits up to about 10 seconds, 100 tries 100 ms apart, for the sink to accept
            // connections.
            for (int i = 0; i < 100 && !await Listening(port); i++)
                await Task.Delay(100);
            await Site.UpdateSettings(Module, tabModuleId, new()
            {
                ["txtSMTPServer"] = "127.0.0.1:" + port, ["txtFromEmailAddress"] = "site@example.com",
                ["txtToEmailAddress"] = "owner@example.com", ["chkUseSSL"] = useSsl, ["ddAuthenticationType"] = "0",
            });
            var response = await Site.PostJson("DesktopModules/ContactForm/API/ContactForm/SendForm",
                $"{{\"TabModuleId\":{tabModuleId},\"Name\":\"Ann Visitor\",\"Subject\":\"A question\",\"Email\":\"ann@example.com\",\"Phone\":\"555 0100\",\"Message\":\"Do you ship abroad?\"}}");
            string mail = "";
            // Output is read only after a successful send. A failed send leaves nothing to read,
            // and ReadLineAsync would wait on it. Lines are gathered until the END MESSAGE marker
            // or the end of output.
            if (response.IsSuccessStatusCode)
                for (string? line; (line = await sink.StandardOutput.ReadLineAsync()) != null && !line.Contains("END MESSAGE");)
                    mail += line + "\n";
            return (response, mail);
        }
        finally
        {
            // The sink is killed whether the send succeeded or threw, so it doesn't outlive the
            // test.
            sink.Kill();
        }
    }

    static async Task<bool> Listening(int port)
    {
        using var client = new TcpClient();
        try { await client.ConnectAsync(IPAddress.Loopback, port); return true; }
        catch (SocketException) { return false; }
    }

    [Fact]
    public async Task SendFormMailsTheVisitorsMessageThroughTheStoredServer()
    {
        // A null useSsl leaves SSL off, so the sink, which speaks plain SMTP, accepts the mail.
        var (response, mail) = await Send(103, null);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("From: site@example.com", mail);
        Assert.Contains("To: owner@example.com", mail);
        Assert.Contains("Subject: A question", mail);
        Assert.Contains("Ann Visitor", mail);
        Assert.Contains("ann@example.com", mail);
        Assert.Contains("555 0100", mail);
        Assert.Contains("Do you ship abroad?", mail);
    }

    [Fact]
    public async Task SendFormAnswersAnErrorWhenSslFails()
    {
        // With SSL on, SmtpClient cannot start TLS with the plain sink and throws, and the
        // controller answers 500 with the exception message.
        var (response, _) = await Send(104, "on");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.NotEmpty(await response.Content.ReadAsStringAsync());
    }
}
