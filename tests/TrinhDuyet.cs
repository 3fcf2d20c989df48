using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace NhaHang.Tests
{
    /// <summary>
    /// Drives the site as a browser does: keeps cookies, follows redirects, and posts a page's form back
    /// with its hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) and input values. The site must be
    /// running on http://127.0.0.1:$PORT/ (PORT defaults to 8080): scripts/test.sh starts it.
    /// </summary>
    public class TrinhDuyet
    {
        public static readonly Uri Goc = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/");
        public CookieContainer Cookies { get; } = new CookieContainer();
        public Uri Url { get; private set; } = Goc;
        public string Html { get; private set; } = "";
        /// <summary>The last response's body as bytes (a download).</summary>
        public byte[] Bytes { get; private set; }
        /// <summary>The current page's form fields, in order: hidden, text, checked boxes, selected options.</summary>
        public List<KeyValuePair<string, string>> Fields { get; } = new List<KeyValuePair<string, string>>();

        public string Get(string path) => Send("GET", new Uri(Url, path), null, null);

        /// <summary>Posts the form of the current page (path null) or of path back, with the given name/value
        /// pairs in place of the page's own, and the named submit button (null for none).</summary>
        public string Post(string path, string button, params string[] nameValues)
        {
            var given = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < nameValues.Length; i += 2) given.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            var fields = Fields.Where(f => !given.Any(g => g.Key == f.Key)).Concat(given).ToList();
            if (button != null) fields.Add(new KeyValuePair<string, string>(button, "x"));
            string body = string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            return Send("POST", path == null ? Url : new Uri(Url, path), "application/x-www-form-urlencoded", body);
        }

        /// <summary>Calls a page method (page.aspx/Method) with JSON arguments; returns "d": a string, or other values as JSON.</summary>
        public string Method(string pagePath, string methodName, object args)
        {
            var json = new JavaScriptSerializer();
            string text = Send("POST", new Uri(Goc, pagePath + "/" + methodName), "application/json; charset=utf-8", json.Serialize(args ?? new { }), false);
            object d = json.Deserialize<Dictionary<string, object>>(text)["d"];
            return d as string ?? json.Serialize(d);
        }

        /// <summary>Signs in through Account/Login.aspx; true when the site let the user in.</summary>
        public bool DangNhap(string user, string pass)
        {
            Get("/Account/Login.aspx");
            Post(null, "LoginUser$LoginButton", "LoginUser$UserName", user, "LoginUser$Password", pass);
            return !Url.AbsolutePath.EndsWith("/Account/Login.aspx", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Signs out through the home page's LoginStatus (DangXuat).</summary>
        public void DangXuat()
        {
            Get("/");
            string target = Regex.Match(Html, @"__doPostBack\((?:'|&#39;)(DangXuat[^'&]*)").Groups[1].Value;
            Post(null, null, "__EVENTTARGET", target, "__EVENTARGUMENT", "");
        }

        /// <summary>Registers a new user through Account/Register.aspx (with returnUrl as its ReturnUrl); the browser returned is signed in as the user.</summary>
        public static TrinhDuyet DangKy(string user, string pass, string returnUrl = null)
        {
            var b = new TrinhDuyet();
            b.Get("/Account/Register.aspx" + (returnUrl == null ? "" : "?ReturnUrl=" + Uri.EscapeDataString(returnUrl)));
            b.Post(null, b.Ten("RegisterUser$", "$StepNextButtonButton") ?? b.Ten("RegisterUser$", "$StepNextButton"),
                b.Ten("RegisterUser$", "$UserName"), user, b.Ten("RegisterUser$", "$Password"), pass, b.Ten("RegisterUser$", "$ConfirmPassword"), pass);
            return b;
        }

        private string Send(string method, Uri url, string contentType, string body, bool keepPage = true)
        {
            for (int redirects = 0; ; redirects++)
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.CookieContainer = Cookies;
                request.AllowAutoRedirect = false;
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentType = contentType;
                    using (var s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
                }
                HttpWebResponse response;
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
                var ms = new MemoryStream();
                using (response) response.GetResponseStream().CopyTo(ms);
                Bytes = ms.ToArray();
                string text = new StreamReader(new MemoryStream(Bytes), Encoding.UTF8).ReadToEnd();
                int status = (int)response.StatusCode;
                if (status >= 300 && status < 400 && response.Headers["Location"] != null && redirects < 10)
                {
                    url = new Uri(url, response.Headers["Location"]);
                    method = "GET";
                    body = null;
                    continue;
                }
                if (status >= 400)
                {
                    text = Regex.Replace(Regex.Replace(text, "(?s)<(style|script)[^>]*>.*?</\\1>|<!--.*?-->|<[^>]*>", " "), @"\s+", " ");
                    throw new InvalidOperationException(method + " " + url + ": " + status + " " + text.Substring(0, Math.Min(text.Length, 1500)));
                }
                if (keepPage) Keep(url, text);
                return text;
            }
        }

        private static readonly Regex Tag = new Regex(@"<input\b([^>]*)>|<(select|textarea)\b([^>]*)>(.*?)</\2>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Option = new Regex(@"<option\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase);

        // The value of the attribute (ASP.NET writes them all as name="value"), or null.
        private static string A(string tag, string name)
        {
            var m = Regex.Match(tag, @"(?:^|\s)" + name + @"\s*=\s*""([^""]*)""", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private void Keep(Uri url, string html)
        {
            Url = url;
            Html = html;
            Fields.Clear();
            void Add(string n, string v) => Fields.Add(new KeyValuePair<string, string>(n, v));
            foreach (Match m in Tag.Matches(html))
            {
                string tag = m.Groups[1].Value + m.Groups[3].Value, name = A(tag, "name"), type = (A(tag, "type") ?? "text").ToLowerInvariant();
                if (name == null || A(tag, "disabled") != null) continue;
                if (m.Groups[2].Value.ToLowerInvariant() == "select")
                {
                    foreach (Match o in Option.Matches(m.Groups[4].Value))
                        if (A(o.Groups[1].Value, "selected") != null) Add(name, A(o.Groups[1].Value, "value") ?? WebUtility.HtmlDecode(o.Groups[2].Value.Trim()));
                }
                else if (m.Groups[2].Success) Add(name, WebUtility.HtmlDecode(m.Groups[4].Value));
                else if (type == "checkbox" || type == "radio") { if (A(tag, "checked") != null) Add(name, A(tag, "value") ?? "on"); }
                else if (!new[] { "submit", "button", "image", "reset", "file" }.Contains(type)) Add(name, A(tag, "value") ?? "");
            }
        }

        /// <summary>The first input name on the current page that starts and ends so (names inside templates
        /// differ between ASP.NET and Mono: RegisterUser$ctl02$UserName), or null.</summary>
        public string Ten(string start, string end) => Regex.Matches(Html, @"\bname=""([^""]+)""").Cast<Match>().Select(m => m.Groups[1].Value)
            .FirstOrDefault(n => n.StartsWith(start, StringComparison.Ordinal) && n.EndsWith(end, StringComparison.Ordinal));

        /// <summary>The value of the current page's field name (the first one), or null.</summary>
        public string this[string name] => Fields.Where(f => f.Key == name).Select(f => f.Value).FirstOrDefault();
    }
}
