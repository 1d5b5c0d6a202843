using System;
using System.Collections.Generic;
using System.Linq;
using Pelvilia.Pcs.DataType.JobElement;

namespace Pelvilia.Pcs.UI.JobList {
    /// <summary>
    /// used to cache preview elements, use it like list
    /// </summary>
    public class PreviewElementCollection {
        #region Field
        /// <summary>
        /// used to cache all the new preview elements
        /// </summary>
        private List<PrintJobElement> _allPreviewElement = null;
        #endregion
        #region PoroPerty
        /// <summary>
        /// used to get all the previewElements
        /// </summary>
        public List<PrintJobElement> AllPreviewElement {
            // The list is created on first use, so Count, Contains and the indexer work on a new
            // collection and report it as empty.
            get {
                if (_allPreviewElement == null) {
                    _allPreviewElement = new List<PrintJobElement>();
                }
                return _allPreviewElement;
            }
        }
        #endregion
        #region Method


        #region Method for Changing previewElement
        /// <summary>
        /// add a new previewElement in _allPreviewElement
        /// </summary>
        /// <param name="previewElement">PrintJobElement</param>
        public void Add(PrintJobElement previewElement) {
            // Marks the element as selected before storing it. Nothing stops the same element from
            // being added twice, and a duplicate stays in the list until it is removed once per
            // copy.
            previewElement.Selected = true;
            this.AllPreviewElement.Add(previewElement);
        }

        /// <summary>
        /// remove a previewElement in _allPreviewElement
        /// </summary>
        /// <param name="previewElemnt"></param>
        public void Remove(PrintJobElement previewElemnt) {
            if (this.Contains(previewElemnt)) {
                // Elements that are not in the collection keep their Selected flag. Only a member
                // is marked unselected, and List.Remove takes out only its first occurrence.
                previewElemnt.Selected = false;
                this.AllPreviewElement.Remove(previewElemnt);
            }
        }

        /// <summary>
        /// clear all the previewElements in _allPreviewElement
        /// </summary>
        public void Clear() {
            // Every element is unmarked before the list is emptied, because clearing first would
            // lose the references needed to reset their flags.
            foreach (var p in AllPreviewElement) {
                p.Selected = false;
            }
            this.AllPreviewElement.Clear();
        }
        #endregion

        #region Method for checking previewElement
        /// <summary>
        /// check whether _allPreviewElement contains a specified previewElement
        /// </summary>
        /// <param name="previewElement"></param>
        /// <returns></returns>
        public bool Contains(PrintJobElement previewElement) {
            // Uses the default equality of PrintJobElement to find a match.
            return this.AllPreviewElement.Contains(previewElement);
        }

        /// <summary>
        /// get the number of the previewElement
        /// </summary>
        public int Count {
            get {
                return this.AllPreviewElement.Count;
            }
        }

        /// <summary>
        /// get the previewElement of the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PrintJobElement this[int index] {
            get {
                // Range check against Count, so an index outside 0 to Count-1 throws before the
                // list is touched.
                if (index < 0 || index >= this.Count) {
                    throw new System.ArgumentOutOfRangeException();
                }
                return this.AllPreviewElement[index];
            }
        }

        #endregion
        #endregion
    }
}
