/*
 * Looks up localized strings by name from a ComponentResourceManager and returns null instead of
 * throwing, logging any exception through log4net. The overloads either build a new manager from a
 * resource Type or reuse one supplied by the caller. Some overloads also accept a Hashtable that
 * is checked first and overrides the resources. The static constructor creates the logger before
 * any overload can run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using log4net;

namespace Pelvilia.Common.Localize
{
    public class LocalizeStringHelper
    {
        //static
        private static ILog log;

        static LocalizeStringHelper()
        {
            Initialize_log4net();
        }

        private static void Initialize_log4net()
        {
            // The logger is named after the declaring type's full name,
            // Pelvilia.Common.Localize.LocalizeStringHelper.
            log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
        }

        public static string GetStringValue(Type resource, string stringName)
        {
            string stringValue = null;

            try
            {
                // A new manager is built on every call, so repeated lookups repeat setup work that
                // the ComponentResourceManager overloads avoid.
                ComponentResourceManager resources = new ComponentResourceManager(resource);
                stringValue = resources.GetString(stringName);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // A name that is merely absent gives null from GetString without reaching this
                // handler; exceptions such as missing resources or a null argument also end as
                // null for the caller.
                stringValue = null;
            }

            return stringValue;
        }

        public static string GetStringValue(ComponentResourceManager componentResourceManager, string stringName)
        {
            string stringValue = null;
            try
            {
                // A null manager or name throws and is caught below, so the caller gets null
                // either way.
                stringValue = componentResourceManager.GetString(stringName);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                stringValue = null;
            }

            return stringValue;
        }

        public static string GetStringValue(ComponentResourceManager componentResourceManager, string stringName, Hashtable stringNameVsValue)
        {
            string stringValue = null;
            try
            {
                // A table entry wins over the resource: for example, a table holding "Title"
                // mapped to "Custom" returns "Custom" whatever the resources say. A null table or
                // null name throws here and yields null.
                if (stringNameVsValue.Contains(stringName))
                {
                    // A value that is not a string fails this cast; the exception is caught and
                    // null is returned.
                    stringValue = (string)stringNameVsValue[stringName];
                }
                else
                {
                    stringValue = componentResourceManager.GetString(stringName);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                stringValue = null;
            }

            return stringValue;
        }

        public static string GetStringValue(Type resource, string stringName, Hashtable stringNameVsValue)
        {
            string stringValue = null;
            try
            {
                // Uses the same precedence as the ComponentResourceManager overload, but builds a
                // manager only when the table has no entry for the name.
                if (stringNameVsValue.Contains(stringName))
                {
                    stringValue = (string)stringNameVsValue[stringName];
                }
                else
                {
                    ComponentResourceManager resources = new ComponentResourceManager(resource);
                    stringValue = resources.GetString(stringName);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
                stringValue = null;
            }

            return stringValue;
        }
    }
}
