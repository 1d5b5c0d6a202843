/*
 * Looks up localized strings for one resource type through a single ComponentResourceManager that
 * the instance reuses. Every lookup goes through LocalizeStringHelper, which receives a
 * per-instance Hashtable and checks it before the resources, so any entry in that table takes
 * precedence over the resource value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using log4net;

namespace Pelvilia.Common.Localize
{
    public class LocalizeString
    {
        //============================================================
        #region Fields

        ComponentResourceManager componentResourceManager;

        /// <summary>
        /// Created empty on its first use through StringNameVsValue.
        /// </summary>
        private Hashtable _stringNameVsValue;

        #endregion

        //============================================================
        #region Constructors

        public LocalizeString(Type resource)
        {
            componentResourceManager = new ComponentResourceManager(resource);
        }

        #endregion

        //============================================================
        #region Public Functions

        public string GetStringValue(string stringName)
        {
            // Returns null when the name is not found or when the lookup throws, because the
            // helper logs the exception and does not rethrow it.
            return LocalizeStringHelper.GetStringValue(componentResourceManager, stringName, this.StringNameVsValue);
        }

        #endregion

        //============================================================
        #region StringNameVsValue

        private Hashtable StringNameVsValue
        {
            get
            {
                // Creating the table lazily guarantees that the helper never receives a null table
                // from this class.
                if (_stringNameVsValue == null)
                {
                    _stringNameVsValue = new Hashtable();
                }
                return _stringNameVsValue;
            }
        }

        #endregion
    }
}
