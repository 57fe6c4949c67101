/*
 * Plain data holders for scraped news: socialNews is one list entry, socialNewsDetail is one
 * article's parsed fields, all as raw strings.
 */
namespace Entity
{  
    public class socialNews
    {
        public string title { get; set; }
        public string time { get; set; }
        public string link { get; set; }        
    }

    public class socialNewsDetail
    {
        public string title { get; set; }
        public string pubdate { get; set; }
        public string source { get; set; }
        public string content { get; set; }
    }

}
