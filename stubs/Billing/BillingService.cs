// A plain stand-in for the phone-subscription (billing) service that Register calls; the real service
// is not rebuilt. It listens on 127.0.0.1 and answers unpaid unless Paid is set, which only a test's own
// call does. Answers are flat: {"status":"...","message":"...","reference_code":"..."}.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

public sealed class BillingService : IDisposable
{
    readonly HttpListener listener = new HttpListener();

    public BillingService()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(Url);
        listener.Start();
        listener.BeginGetContext(Answer, null);
    }

    public string Url { get; }

    public bool Paid { get; set; }

    // The path and fields of the last request, for whoever checks what reached the service.
    public string LastPath { get; private set; }

    public NameValueCollection LastFields { get; private set; }

    void Answer(IAsyncResult result)
    {
        HttpListenerContext context;
        try
        {
            context = listener.EndGetContext(result);
            listener.BeginGetContext(Answer, null);
        }
        catch (Exception)
        {
            return;
        }
        var request = context.Request;
        var path = request.Url.AbsolutePath;
        var fields = HttpUtility.ParseQueryString(request.HttpMethod == "POST"
            ? new StreamReader(request.InputStream).ReadToEnd()
            : request.Url.Query);
        string status = "1", message = "unknown_path", reference = "";
        if (path == "/api/v2/subscription/subscribe")
        {
            bool given = !string.IsNullOrEmpty(fields["user_number"]) && !string.IsNullOrEmpty(fields["service_code"]) && !string.IsNullOrEmpty(fields["product_code"]);
            status = given ? "0" : "2";
            message = given ? "pin_sent" : "missing_fields";
        }
        else if (path == "/api/v2/subscription/subscribe/confirm" || path == "/api/v2/authentication/reference_code")
        {
            status = Paid ? "0" : "3";
            message = Paid ? "paid" : "unpaid";
            reference = Paid ? fields["user_number"] + "-" + fields["pin"] : "";
        }
        LastPath = path;
        LastFields = fields;
        var body = Encoding.UTF8.GetBytes("{\"status\":\"" + status + "\",\"message\":\"" + message + "\",\"reference_code\":\"" + reference + "\"}");
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    public void Dispose()
    {
        listener.Close();
    }
}
