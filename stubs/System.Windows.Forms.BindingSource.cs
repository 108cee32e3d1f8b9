/*
 * Stand-in for the framework's BindingSource where Mono's falls short: a detail source whose master
 * list is empty gets an untyped, unsortable list from Mono, so its item properties lack the columns
 * and relations of its rows (a further detail source or a binding to a column then fails), and
 * setting its Sort throws. Compiled into the program, it takes the place of the framework's class
 * (warning CS0436): in that case it reads the properties through the master's relation, and it
 * keeps the sort until the list can be sorted, as the framework does.
 */
extern alias swf;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class BindingSource : swf::System.Windows.Forms.BindingSource
    {
        string sort;
        bool sorting;

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            ITypedList master = DataSource as ITypedList;
            if (!(List is ITypedList) && master != null && !string.IsNullOrEmpty(DataMember))
            {
                PropertyDescriptor relation = master.GetItemProperties(null).Find(DataMember, true);
                if (relation != null)
                {
                    List<PropertyDescriptor> accessors = new List<PropertyDescriptor> { relation };
                    accessors.AddRange(listAccessors ?? new PropertyDescriptor[0]);
                    return master.GetItemProperties(accessors.ToArray());
                }
            }
            return base.GetItemProperties(listAccessors);
        }

        public new string Sort
        {
            get { return sort; }
            set
            {
                sort = value;
                applySort();
            }
        }

        public new void RemoveSort()
        {
            sort = null;
            base.RemoveSort();
        }

        void applySort()
        {
            IBindingList list = List as IBindingList;
            if (list != null && list.SupportsSorting && !sorting)
            {
                sorting = true;
                try { base.Sort = sort; }
                finally { sorting = false; }
            }
        }

        /// <summary>A new list (the master moved) is sorted as the last one was.</summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset && sort != null && base.Sort != sort)
            {
                applySort();
            }
            base.OnListChanged(e);
        }
    }
}
