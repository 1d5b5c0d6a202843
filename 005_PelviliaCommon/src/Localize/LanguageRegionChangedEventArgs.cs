/*
 * Carries the chosen language-region value to LanguageRegionChanged handlers; the value is set
 * through the constructor and read by the handlers.
 */
using System;

namespace Pelvilia.Common.Localize
{
    public class LanguageRegionChangedEventArgs
        : EventArgs
    {
        private string _languageRegionStringValue;

        public LanguageRegionChangedEventArgs(string languageRegionStringValue)
        {
            this.LanguageRegionStringValue = languageRegionStringValue;
        }

        public string LanguageRegionStringValue
        {
            get { return _languageRegionStringValue; }
            set
            {
                // The comparison only skips an identical assignment; the stored value ends up the
                // same either way.
                if (_languageRegionStringValue != value)
                {
                    _languageRegionStringValue = value;
                }
            }
        }
    }
}
