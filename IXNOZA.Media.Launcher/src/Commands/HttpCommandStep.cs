/*
 * Step that sends an HTTP GET through WebClient to a configured URL, with the media file name
 * substituted for {0}, and throws away the response.
 */
using System;
using System.Net;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class HttpCommandStep : CommandStep
    {
        public HttpCommandStep()
        {
        }

        public virtual string URL { get; set; }

        public override CommandElement Clone()
        {
            return new HttpCommandStep
            {
                Order = this.Order,
                URL = this.URL,
            };
        }

        public override bool DoCommand(MediaFile file, bool verbose)
        {
            try
            {
                // Without a file the URL is used as written; with one, {0} becomes the file name.
                var url = (file == null) ? this.URL : String.Format(this.URL, file.FileName);
                if(verbose)
                    Console.WriteLine(string.Format("Http get on '{0}'", url));
                // The response body is read and dropped; only whether the request succeeds
                // matters.
                using (var c = new WebClient())
                    c.DownloadString(url);
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including a malformed URL or a bad format placeholder, becomes a
                // warning and a false result.
                Console.Error.WriteLine(String.Format("Warning: {0}", e.Message));
                return false;
            }
        }

        public override void SetParameters(string parameters)
        {
            // Null or empty input sets an empty URL instead of throwing.
            if (!String.IsNullOrEmpty(parameters))
                this.URL = parameters.Trim();
            else
                this.URL = string.Empty;
        }

        public override string ToConfig()
        {
            return string.Format("HTTP {0}", this.URL);
        }

        public override string ToVerbose()
        {
            return string.Format("HTTP step on URL '{0}'", this.URL);
        }
    }
}
