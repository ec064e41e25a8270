/*
 * Shows a news list that, outside page editing, lists only live items whose Publication_Date meta
 * field is later than three months before today. CreateDataSource asks GetFilterBuilder for the
 * base filter plus that date condition. If the filter is valid, it queries the manager directly
 * using the base start index, page size and sort. Otherwise it falls back to the base data source.
 * Template paths are fixed, and the assembly info getters return the runtime type while the
 * setters pass values to the base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telerik.Cms.Engine;
using Telerik.Cms.Engine.ContentViewFiltering;
using Telerik.News.WebControls;
using Telerik.Cms.Engine.WebControls;
using System.Web.UI;

namespace VELRONIA.WebControls
{
    public class NewsViewExtender : NewsView
    {
        protected override IList CreateDataSource()
        {
            // Edit mode is detected only when the request has query keys and a non-empty
            // cmspagemode value; the date filter is then skipped entirely.
            bool isEditMode = base.Page != null && base.Page.Request.QueryString.HasKeys() && !string.IsNullOrEmpty(base.Page.Request["cmspagemode"]);

            if (!isEditMode)
            {
                ContentFilterBuilder constFilter = GetFilterBuilder();
                // An invalid filter also falls through to the base data source instead of being
                // used in a query.
                if (constFilter.IsFilterValid)
                    return this.Manager.GetContent(base.GetContentStartIndex(), base.GetPageSize(), base.SortExpression, constFilter.ParseTagFilter(), ContentStatus.Live, null, constFilter.ParseParentsFilter(), constFilter.ParseMetaFieldsFilter());
            }

            return base.CreateDataSource();
        }

        protected override ContentFilterBuilder GetFilterBuilder()
        {
            ContentFilterBuilder filterBuilder = base.GetFilterBuilder();
            
            // Greater is strict, so an item dated exactly at midnight three months before today is
            // excluded.
            MetaSearchInfo searchInfo = new MetaSearchInfo(MetaValueTypes.DateTime, "Publication_Date", DateTime.Today.AddMonths(-3), SearchCondition.Greater);
            filterBuilder.AddFilter(searchInfo);
            
            return filterBuilder;
        }

        public override string ItemListTemplatePath
        {
            get
            {
                return "~/Sitefinity/ControlTemplates/News/ListPageMaster.ascx";
            }
        }

        public override string SingleItemTemplatePath
        {
            get
            {
                return "~/Sitefinity/ControlTemplates/News/ListPageDetails.ascx";
            }
        }

        public override Type LocalizationAssemblyInfo
        {
            get
            {
                // Whatever value was set, the getter returns the runtime type, so a subclass
                // reports its own type.
                return this.GetType();
            }
            set
            {
                base.LocalizationAssemblyInfo = value;
            }
        }

        public override Type AssemblyInfo
        {
            get
            {
                return this.GetType();
            }
            set
            {
                base.AssemblyInfo = value;
            }
        }
    }
}
