using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VALSATRA.Tests;

/// <summary>The contact form's mail, received here on 127.0.0.1:2525 where Web.config sends it.</summary>
public class MailTests
{
    private static Task<HttpResponseMessage> Send(string email) =>
        SiteTests.Client.PostAsync("Company/SendMailToUs", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["name"] = "Lan",
            ["email"] = email,
            ["subject"] = "Hoi ket qua",
            ["message"] = "Xin chao phong kham"
        }));

    [Fact]
    public async Task SendMailToUs_DeliversTheMessageToTheCompany_AndReturnsToContactUs()
    {
        // Port 2525 must match the SMTP port in Web.config, and the listener must be started
        // before posting.
        var listener = new TcpListener(IPAddress.Loopback, 2525);
        listener.Start();
        try
        {
            // Started before Send and awaited after it. Awaiting first would wait for a connection
            // that only Send makes.
            var received = Receive(listener);
            var response = await Send("lan@example.com");
            var mail = await received.WaitAsync(TimeSpan.FromSeconds(30));

            // Redirects are not followed by SiteTests.Client, so the Location header is visible
            // here.
            Assert.Equal("/Company/ContactUs", response.Headers.Location?.OriginalString);
            Assert.Contains("MAIL FROM:<lan@example.com>", mail);
            Assert.Contains("RCPT TO:<lienhe@democlinic.example>", mail);
            Assert.Contains("Subject: Hoi ket qua", mail);
            Assert.Contains("Xin chao phong kham", mail);
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public async Task SendMailToUs_WithABadAddressOrNoMailServer_AnswersAnError_AndSendsNothing()
    {
        var listener = new TcpListener(IPAddress.Loopback, 2525);
        listener.Start();
        try
        {
            var response = await Send("not-an-address");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            // No connection was made, so the bad address failed before any SMTP exchange.
            Assert.False(listener.Pending());
        }
        finally
        {
            listener.Stop();
        }

        // With the listener stopped nothing answers on 2525, so even a good address gives 500.
        Assert.Equal(HttpStatusCode.InternalServerError, (await Send("lan@example.com")).StatusCode);
    }

    /// <summary>Takes one message as an SMTP server would; gives the commands and the decoded text.</summary>
    private static async Task<string> Receive(TcpListener listener)
    {
        using var client = await listener.AcceptTcpClientAsync();
        using var stream = client.GetStream();
        using var reader = new StreamReader(stream, Encoding.ASCII);
        var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
        var mail = new StringBuilder();
        // SMTP clients wait for the 220 greeting before sending EHLO.
        await writer.WriteLineAsync("220 localhost");
        string? line;
        while ((line = await reader.ReadLineAsync()) != null)
        {
            mail.AppendLine(line);
            var command = line.ToUpperInvariant();
            if (command.StartsWith("DATA"))
            {
                await writer.WriteLineAsync("354 go on");
                var data = new StringBuilder();
                // A line holding only "." ends DATA. Dot-stuffed lines are kept as sent.
                while ((line = await reader.ReadLineAsync()) != null && line != ".")
                {
                    data.Append(line).Append('\n');
                }

                // Headers and body split at the first empty line. A base64 body is decoded, which
                // ignores the line breaks, so the plain message text can be found.
                var parts = data.ToString().Split("\n\n", 2);
                mail.AppendLine(parts[0]).AppendLine(parts[0].Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(parts[1])) : parts[1]);
                await writer.WriteLineAsync("250 queued");
            }
            else if (command.StartsWith("QUIT"))
            {
                await writer.WriteLineAsync("221 bye");
                break;
            }
            else
            {
                // Every other command, such as EHLO, MAIL FROM or RCPT TO, is simply accepted.
                await writer.WriteLineAsync("250 OK");
            }
        }

        return mail.ToString();
    }
}
