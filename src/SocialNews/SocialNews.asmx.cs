/*
 * Web service that scrapes a mobile news site. getSocialNews fetches one list page and
 * getSocialNewsDetail fetches one article. Both download HTML through getMethod, parse it with
 * HtmlAgilityPack and read fields by XPath. A node that is not found leaves its field null instead
 * of failing.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Services;

namespace SocialNews
{
    /// <summary>
    /// SocialNews 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class SocialNews : System.Web.Services.WebService
    {

        [WebMethod]
        public List<Entity.socialNews> getSocialNews(int page)
        {
            List<Entity.socialNews> ls = new List<Entity.socialNews>();
            // The page number goes into the cpage query parameter, so page 2 gives "?cpage=2&...".
            string link = "http://news.sina.cn/?cpage="+page+"&sa=d1t110v414&vt=4";
            string dat = getMethod(link, "", "");
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(dat);
            // SelectNodes returns null rather than an empty collection when nothing matches, so
            // without the check an unmatched page would throw instead of returning an empty list.
            HtmlNodeCollection doca = doc.DocumentNode.SelectNodes("//div[@data-sudaclick=\"block_news\"]/div/dl");
            if(doca != null) {
                foreach(var nd in doca)
                {
                    Entity.socialNews sn = new Entity.socialNews();
                    sn.link = nd.SelectSingleNode("dd/a")?.Attributes["href"]?.Value;
                    // The href is HTML-decoded, so an entity such as &amp; becomes &.
                    sn.link = System.Net.WebUtility.HtmlDecode(sn.link);
                    sn.title = nd.SelectSingleNode("dd")?.InnerText;
                    sn.time = nd.SelectSingleNode("dt")?.InnerText;
                    ls.Add(sn);
                }
            }
            return ls;
        }
        
        [WebMethod]
        public Entity.socialNewsDetail getSocialNewsDetail(string url)
        {
            // Only hosts ending in ".sina.cn" pass; the bare host "sina.cn" is rejected because it
            // lacks the dot. new Uri throws on a relative or malformed url.
            if (!new Uri(url).Host.EndsWith(".sina.cn"))
                throw new ArgumentException("url");
            string dat = getMethod(url, "", "");
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(dat);
            HtmlNode oNode = doc.DocumentNode;
            Entity.socialNewsDetail model = new Entity.socialNewsDetail();
            model.title = oNode.SelectSingleNode("//*[@id=\"artI\"]/div[1]/h2")?.InnerText;
            // text() takes only the paragraph's own text, which leaves out the span read as source
            // below.
            model.pubdate= oNode.SelectSingleNode("//*[@id=\"artI\"]/div[1]/p/text()")?.InnerText;
            model.source= oNode.SelectSingleNode("//*[@id=\"artI\"]/div[1]/p/span")?.InnerText;
            model.content=  oNode.SelectSingleNode("//*[@id=\"j_articleContent\"]")?.InnerText.Trim();
            return model;
        }

        public static string getMethod(string linkURL, string cookieStr, string referer = "")
        {
            string html = "";
            HttpWebRequest hwr = (HttpWebRequest)HttpWebRequest.Create(linkURL);
            hwr.Method = "GET";
            hwr.Headers.Add("Cookie:" + cookieStr);
            hwr.KeepAlive = true;
            hwr.Referer = referer;
            //发送请求
            HttpWebResponse hp = (HttpWebResponse)hwr.GetResponse();
            // The body is decoded as UTF-8 whatever charset the response declares.
            System.IO.StreamReader sr = new System.IO.StreamReader(hp.GetResponseStream(), Encoding.UTF8);
            try
            {
                html = sr.ReadToEnd();
            }
            finally
            {
                hp.Close();
                sr.Close();
            }
            return html;
        }
    }
}
