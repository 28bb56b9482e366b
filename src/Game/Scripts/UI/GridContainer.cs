using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// A list of rows shown one under the other in a parent transform. Rows are added (made from the row
    /// prefab, or given), removed by id, sorted (the order of the rows under the parent follows the list)
    /// and filtered (rows a filter doesn't pass are hidden).
    /// </summary>
    public class GridContainer : MonoBehaviour
    {
        [SerializeField]
        private GridRow rowPrefab;

        [SerializeField]
        private Transform rowsParent;

        private readonly List<GridRow> rows = new List<GridRow>();

        private void Awake()
        {
            Assertion.AssertNotNull(rowsParent);
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public GridRow GetRowAt(int index)
        {
            return rows[index];
        }

        /// <summary>
        /// Makes a new row from the row prefab.
        /// </summary>
        public GridRow AddRow(string id)
        {
            Assertion.AssertNotNull(rowPrefab);

            GridRow row = Instantiate(rowPrefab);
            row.gameObject.SetActive(true);
            row.Init(id);
            AddRow(row);
            return row;
        }

        public void AddRow(GridRow row)
        {
            Assertion.AssertNotNull(row);

            row.transform.SetParent(rowsParent, false);
            rows.Add(row);
        }

        public void RemoveRow(string id)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                GridRow row = rows[i];
                if (row.Id != id)
                {
                    continue;
                }

                rows.RemoveAt(i);

                IRecyclable recyclable = row.GetComponent<IRecyclable>();
                if (recyclable != null)
                {
                    recyclable.Recycle();
                }
                else
                {
                    Destroy(row.gameObject);
                }
                return;
            }
        }

        public void Sort(Comparison<GridRow> comparison)
        {
            // stable, so that rows that compare equal keep their order
            List<GridRow> sorted = new List<GridRow>(rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                int position = sorted.Count;
                while (position > 0 && comparison(sorted[position - 1], rows[i]) > 0)
                {
                    position--;
                }
                sorted.Insert(position, rows[i]);
            }

            rows.Clear();
            rows.AddRange(sorted);

            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].transform.SetSiblingIndex(i);
            }
        }

        public void ApplyFilter(GridFilter filter)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].gameObject.SetActive(filter.Passed(rows[i]));
            }
        }
    }
}
