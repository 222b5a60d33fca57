/*
 * Extends DataGridView so a header click sorts rows by a rule chosen for each column and sets the
 * sort glyph itself. Sort picks a comparer by column index and passes it the new order. Each
 * comparer turns that order into a sign that multiplies its comparison. Column 0 compares
 * integers, column 1 compares dash-split rank strings, and column 2 uses the grid's own sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;


namespace ハイ_地_図
{
    public class DGV : DataGridView
    {
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            int index = dataGridViewColumn.Index;
            // The new direction comes from the column's current glyph, not from the direction
            // argument: Ascending becomes Descending, and None or Descending becomes Ascending, so
            // the first click sorts ascending.
            SortOrder order = Columns[index].HeaderCell.SortGlyphDirection;
            if (order == SortOrder.Ascending)
                order = SortOrder.Descending;
            else
                order = SortOrder.Ascending;

            // Clearing every glyph first leaves only the sorted column marked once its glyph is
            // set at the end.
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;


            switch (index)
            {
                case 0:
                    Sort(new NumIComparer(order));
                    break;
                case 1:
                    Sort(new RankIComparer(order));
                    break;
                case 2:
                    // Only this column uses the direction argument; the grid compares the cell
                    // values itself.
                    base.Sort(dataGridViewColumn, direction);
                    break;
            }

            Columns[index].HeaderCell.SortGlyphDirection = order;
        }


        public class MyIComparer : IComparer
        {
            protected int sortOrder;
            protected Comparer comparer;

            public MyIComparer(SortOrder order)
            {
                // Descending maps to -1 and anything else to 1, so multiplying a comparison by it
                // reverses the order.
                sortOrder = (order == SortOrder.Descending) ? -1 : 1;
                comparer = new Comparer(System.Globalization.CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// The base comparer treats every pair of rows as equal.
            /// </summary>
            public virtual int Compare(object x, object y) { return 0; }
        }

        public class NumIComparer : MyIComparer
        {
            public NumIComparer(SortOrder order) : base(order) { }

            public override int Compare(object x, object y)
            {
                // A null or unparseable cell stays 0, because TryParse writes 0 on failure, so
                // such rows sort as the number 0.
                int vx = 0, vy = 0;
                if (((DataGridViewRow)x).Cells[0].Value != null)
                    int.TryParse(((DataGridViewRow)x).Cells[0].Value.ToString(), out vx);
                if (((DataGridViewRow)y).Cells[0].Value != null)
                    int.TryParse(((DataGridViewRow)y).Cells[0].Value.ToString(), out vy);
                // Compared as numbers, so 7 sorts before 12 and 999 before 1000.
                return vx.CompareTo(vy) * sortOrder;
            }
        }

        public class RankIComparer : MyIComparer
        {
            public RankIComparer(SortOrder order) : base(order) { }

            public override int Compare(object x, object y)
            {
                // A value without a dash keeps its full text and an empty prefix.
                string sx = "", sy = "";
                string prefixx = "", prefixy = "";
                int ix = 0, iy = 0;
                string[] sxx, syy;

                if (((DataGridViewRow)x).Cells[1].Value != null)
                    sx = ((DataGridViewRow)x).Cells[1].Value.ToString();
                if (((DataGridViewRow)y).Cells[1].Value != null)
                    sy = ((DataGridViewRow)y).Cells[1].Value.ToString();
                // Only the first two dash parts are used. For "A-3", the prefix is "A" and the
                // number is padded to ten digits, "0000000003", so 99 sorts before 100.
                if (sx.IndexOf('-') >= 0)
                {
                    sxx = sx.Split('-');
                    prefixx = sxx[0];
                    int.TryParse(sxx[1], out ix);
                    sx = String.Format("{0:D10}", ix);
                }
                if (sy.IndexOf('-') >= 0)
                {
                    syy = sy.Split('-');
                    prefixy = syy[0];
                    int.TryParse(syy[1], out iy);
                    sy = String.Format("{0:D10}", iy);
                }
                // When prefixes differ, they are compared in reverse. In ascending order "B-1"
                // sorts before "A-3" because Compare("B", "A") is positive. An undashed value with
                // an empty prefix sorts after dashed ones.
                if (prefixx == prefixy)
                    return (string.Compare(sx, sy)) * sortOrder;
                return (string.Compare(prefixy, prefixx)) * sortOrder;
            }
        }
    }
}
