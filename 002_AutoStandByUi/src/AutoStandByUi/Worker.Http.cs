// The rule dialog's HTTP test (Run, on a background thread) and the HTTP request that the HTTP GET and POST
// triggers make.
namespace AutoStandByUi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Net;
    using System.Text;

    public partial class Worker
    {
        /// <summary>
        /// Takes the owner as object, matching a thread start with a parameter; the cast throws if
        /// the owner is not a MainForm3.
        /// </summary>
        public void Run(object owner)
        {
            MainForm3 form = (MainForm3)owner;
            // The Tag picks the test: a GET of Caption shown as status text, or else a POST to
            // Description with the form's parameters.
            if (form.Tag == Localization.StringTable.LoadString1950())
            {
                form.UpdateStatusText(Request(form.Caption, false, null));
            }
            else
            {
                form.UpdatePostText(Request(form.Description, true, form.GetPostParameters()));
            }
        }

        /// <summary>
        /// Any exception, including a failed connection or HTTP error status, is caught and its
        /// message returned as if it were the reply.
        /// </summary>
        public static string Request(string url, bool post, List<string[]> parameters)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    if (!post)
                    {
                        return client.DownloadString(url);
                    }
                    NameValueCollection values = new NameValueCollection();
                    if (parameters != null)
                    {
                        // Each array holds the name at index 0 and the value at index 1; a shorter
                        // array throws, which returns as a message.
                        foreach (string[] parameter in parameters)
                        {
                            values.Add(parameter[0], parameter[1]);
                        }
                    }
                    // UploadValues sends the pairs form-URL-encoded, and the reply bytes are
                    // decoded as UTF-8.
                    return Encoding.UTF8.GetString(client.UploadValues(url, "POST", values));
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
