/*
 * Stand-ins for two framework classes where Mono's fall short, compiled into the program in place of
 * the framework's (warning CS0436).
 *
 * BindingSource does what the framework's does in six cases where Mono's fails:
 * - a detail source whose master list is empty gets an untyped, unsortable list from Mono, so its
 *   item properties lack the columns and relations of its rows (a further detail source or a
 *   binding to a column then fails), and setting its Sort or searching it throws: the properties are
 *   read through the master's relation, the sort is kept until the list can be sorted, and a search
 *   finds nothing; each new list a detail source gets from its master is sorted again;
 * - AddNew leaves the position on the old row: it is moved to the new one;
 * - a DataView announces a row from AddNew twice, when it is added and again when it enters its
 *   table, and Mono's DataGridView shows it twice: the second is passed on as a change;
 * - when a shorter list replaces the current one, Mono lets detail sources read the current item at
 *   the old position before it moves it: the position is moved first, without the events that
 *   would read it;
 * - a change to the current row made in code does not reach the controls bound to it: they are
 *   given the row's values again when the edit ends;
 * - a detail list keeps the key its master row had when the list was made, so after the row is
 *   saved under a new id, new detail rows would get the old one: the list is made again.
 *
 * ComboBox: a bound combo box whose selection is cleared (its value has no match, such as a
 * question's empty role) moves Mono's list to the first item, which selects that item and writes
 * its value back; the list is left where clearing does not move it.
 */
extern alias swf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace System.Windows.Forms
{
    public class BindingSource : swf::System.Windows.Forms.BindingSource
    {
        static readonly FieldInfo listPosition = typeof(CurrencyManager).GetField("listposition", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo pushData = typeof(BindingManagerBase).GetMethod("PushData", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo resetList = typeof(swf::System.Windows.Forms.BindingSource).GetMethod("ResetList", BindingFlags.NonPublic | BindingFlags.Instance);

        string sort;
        bool sorting;
        swf::System.Windows.Forms.BindingSource master;
        string masterKey;
        DataRow adding;

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            ITypedList typedMaster = DataSource as ITypedList;
            if (!(List is ITypedList) && typedMaster != null && !string.IsNullOrEmpty(DataMember))
            {
                PropertyDescriptor relation = typedMaster.GetItemProperties(null).Find(DataMember, true);
                if (relation != null)
                {
                    List<PropertyDescriptor> accessors = new List<PropertyDescriptor> { relation };
                    accessors.AddRange(listAccessors ?? new PropertyDescriptor[0]);
                    return typedMaster.GetItemProperties(accessors.ToArray());
                }
            }
            return base.GetItemProperties(listAccessors);
        }

        /// <summary>An empty list that Mono left untyped holds no row to find.</summary>
        public override int Find(PropertyDescriptor prop, object key)
        {
            return !(List is ITypedList) && Count == 0 ? -1 : base.Find(prop, key);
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

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            DataRowView added = e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex < Count ? this[e.NewIndex] as DataRowView : null;
            if (added != null && added.IsNew)
            {
                adding = added.Row;
            }
            else if (added != null && added.Row == adding)
            {
                // The row AddNew announced is now in its table: the grid already shows it.
                adding = null;
                e = new ListChangedEventArgs(ListChangedType.ItemChanged, e.NewIndex);
            }
            if (CurrencyManager != null && CurrencyManager.Position >= Count && Count > 0)
            {
                listPosition.SetValue(CurrencyManager, Count - 1);
            }
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                masterKey = currentMasterKey();
                // A new list from the master is unsorted, while base.Sort still names the sort: the
                // list itself tells.
                if (sort != null && !(List is IBindingList bound && bound.IsSorted))
                {
                    applySort();
                }
            }
            base.OnListChanged(e);
        }

        public override object AddNew()
        {
            object added = base.AddNew();
            Position = List.IndexOf(added);
            return added;
        }

        public new void EndEdit()
        {
            base.EndEdit();
            if (CurrencyManager != null)
            {
                pushData.Invoke(CurrencyManager, null);
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (master != null) master.ListChanged -= master_ListChanged;
            master = DataSource as swf::System.Windows.Forms.BindingSource;
            if (master != null) master.ListChanged += master_ListChanged;
            base.OnDataSourceChanged(e);
        }

        /// <summary>The key values, as text, that the master's current row gives this relation.</summary>
        string currentMasterKey()
        {
            DataRowView parent = master == null || string.IsNullOrEmpty(DataMember) ? null : master.Current as DataRowView;
            DataRelation relation = parent == null ? null : parent.Row.Table.ChildRelations[DataMember];
            return relation == null ? null : string.Join("|", relation.ParentColumns.Select(c => parent[c.ColumnName]));
        }

        void master_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == master.Position && currentMasterKey() != masterKey)
            {
                resetList.Invoke(this, null);
            }
        }
    }

    public class ComboBox : swf::System.Windows.Forms.ComboBox
    {
        static readonly FieldInfo listPosition = typeof(CurrencyManager).GetField("listposition", BindingFlags.NonPublic | BindingFlags.Instance);

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex == -1 && DataManager != null && DataManager.Count > 0)
            {
                listPosition.SetValue(DataManager, 0);
            }
            base.OnSelectedIndexChanged(e);
        }
    }
}
