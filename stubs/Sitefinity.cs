// Stand-in for the parts of Sitefinity 3 the site calls.
using System;
using System.Collections;
using System.Linq;
using System.Web.UI;
using Telerik.Cms.Engine.ContentViewFiltering;

namespace Telerik.Cms.Engine
{
    public enum ContentStatus { Live, Draft }
    public enum MetaValueTypes { DateTime }
    public class ContentManager : ArrayList
    {
        public IList GetContent(int startIndex, int pageSize, string sortExpression, string[] tagFilter, ContentStatus? status, string culture, Guid[] parentsFilter, MetaSearchInfo[] metaFieldsFilter)
        {
            // This stub ignores the sort expression and the tag, culture and parent filters, and
            // treats every meta filter as greater-than, whereas Sitefinity applies the sort and
            // these filters to the query.
            return this.Cast<Hashtable>().Where(item => (status == null || Equals(item["Status"], status)) && metaFieldsFilter.All(filter => ((IComparable)item[filter.Key]).CompareTo(filter.Value) > 0)).Skip(startIndex).Take(pageSize).ToList();
        }
    }
}

namespace Telerik.Cms.Engine.ContentViewFiltering
{
    public enum SearchCondition { Greater }
    public class MetaSearchInfo
    {
        public string Key;
        public object Value;
        /// <summary>
        /// The value type and condition are dropped here, so only greater-than comparisons exist in
        /// this stub.
        /// </summary>
        public MetaSearchInfo(MetaValueTypes valueType, string key, object value, SearchCondition condition) { Key = key; Value = value; }
    }
    public class ContentFilterBuilder : System.Collections.Generic.List<MetaSearchInfo>
    {
        public bool IsFilterValid { get { return TrueForAll(filter => filter.Value != null); } }
        public void AddFilter(MetaSearchInfo filter) { Add(filter); }
        public string[] ParseTagFilter() { return null; }
        public Guid[] ParseParentsFilter() { return null; }
        public MetaSearchInfo[] ParseMetaFieldsFilter() { return ToArray(); }
    }
}

namespace Telerik.Cms.Engine.WebControls
{
    public class ContentView : Control
    {
        public ContentManager Manager = new ContentManager();
        public string SortExpression;
        public virtual string ItemListTemplatePath { get; set; }
        public virtual string SingleItemTemplatePath { get; set; }
        public virtual Type AssemblyInfo { get; set; }
        public virtual Type LocalizationAssemblyInfo { get; set; }
        protected int GetContentStartIndex() { return 0; }
        protected int GetPageSize() { return 10; }
        protected virtual ContentFilterBuilder GetFilterBuilder() { return new ContentFilterBuilder(); }
        protected virtual IList CreateDataSource()
        {
            ContentFilterBuilder filter = GetFilterBuilder();
            return Manager.GetContent(GetContentStartIndex(), GetPageSize(), SortExpression, filter.ParseTagFilter(), null, null, filter.ParseParentsFilter(), filter.ParseMetaFieldsFilter());
        }
        protected override void Render(HtmlTextWriter writer)
        {
            foreach (Hashtable item in CreateDataSource())
                writer.Write("<p>" + item["Title"] + "</p>");
        }
    }
}

namespace Telerik.News.WebControls
{
    public class NewsView : Telerik.Cms.Engine.WebControls.ContentView { }
}
