/*
 * Holds the display settings and current status for one ink tank control: size, border, colours
 * for full and empty ink, fractional heights and a pump interval. Setters store values without
 * range checks, except that the status setter raises Event_InkTankStatus_Changed only when the
 * value really changes. Margins are created on first read when none were set, so the getter never
 * returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Pelvilia.Common.CustomXmlSerialize;

namespace Pelvilia.Pcs.UI.Common.InkTank
{
    public class InkTankControlParam
    {
        /// <summary>
        /// Holds any caller-supplied object; this class never reads it.
        /// </summary>
        public object Tag
        {
            set { _tag = value; }
            get { return _tag; }
        }
        private object _tag;


        public int BorderThickness
        {
            set { _borderThickness = value; }
            get { return _borderThickness; }
        }
        [CustomCommentAttribute("边框线的厚度（粗细）;必须是偶数，>= 2")]
        int _borderThickness = 2;

        public Color BorderColor
        {
            set { _borderColor = value; }
            get { return _borderColor; }
        }
        Color _borderColor = Color.Black;

        public Size Size
        {
            set { _size = value; }
            get { return _size; }
        }
        Size _size = new Size(100, 100);

        public Color BackgroundColor_InkFull
        {
            set { _backgroundColor_InkFull = value; }
            get { return _backgroundColor_InkFull; }
        }
        Color _backgroundColor_InkFull = Color.Yellow;
        public Color BackgroundColor_InkEmpty
        {
            set { _backgroundColor_InkEmpty = value; }
            get { return _backgroundColor_InkEmpty; }
        }
        Color _backgroundColor_InkEmpty = Color.Gray;

        /// <summary>
        /// The four PercentHeight values default to fractions between 0 and 1 (0.1 and 0.9);
        /// nothing here checks their range or keeps them ordered.
        /// </summary>
        public float PercentHeight_InkEmpty
        {
            set { _percentHeight_InkEmpty = value; }
            get { return _percentHeight_InkEmpty; }
        }
        float _percentHeight_InkEmpty = 0.1f;

        public float PercentHeight_PumpStep
        {
            set { _percentHeight_PumpStep = value; }
            get { return _percentHeight_PumpStep; }
        }
        float _percentHeight_PumpStep = 0.1f;

        public float PercentHeight_PumpMax
        {
            set { _percentHeight_PumpMax = value; }
            get { return _percentHeight_PumpMax; }
        }
        float _percentHeight_PumpMax = 0.9f;

        public float PercentHeight_InkFull
        {
            set { _percentHeight_InkFull = value; }
            get { return _percentHeight_InkFull; }
        }
        float _percentHeight_InkFull = 0.9f;

        /// <summary>
        /// Interval in milliseconds, 1000 by default; zero or negative values are stored as given.
        /// </summary>
        public int Millisecond_PumpInterval
        {
            set { _millisecond_PumpInterval = value; }
            get { return _millisecond_PumpInterval; }
        }
        int _millisecond_PumpInterval = 1000;

        /// <summary>
        /// Raised only from the InkTankStatus setter, never by the other properties.
        /// </summary>
        public event EventHandler Event_InkTankStatus_Changed;

        private void Invoke_Event_InkTankStatus_Changed()
        {
            // Skips raising when no handler is attached.
            if (Event_InkTankStatus_Changed != null)
            {
                Event_InkTankStatus_Changed(this, EventArgs.Empty);
            }
        }

        public InkTankStatus InkTankStatus
        {
            set
            {
                // Assigning the current status again raises no event.
                if (_inkTankStatus != value)
                {
                    // The field is updated before the event fires, so handlers reading
                    // InkTankStatus see the new value.
                    _inkTankStatus = value;
                    Invoke_Event_InkTankStatus_Changed();
                }
            }
            get { return _inkTankStatus; }
        }
        /// <summary>
        /// Starts as Full; this initial value raises no event.
        /// </summary>
        InkTankStatus _inkTankStatus = InkTankStatus.Full;

        public string Name
        {
            set
            {
                _name = value;
            }
            get { return _name; }
        }
        /// <summary>
        /// Starts empty, but the setter accepts null.
        /// </summary>
        string _name = string.Empty;

        public Margins Margins
        {
            set { _margins = value; }
            get 
            {
                // A null assigned through the setter is replaced by fresh 4,4,4,4 margins on the
                // next read.
                if (_margins == null)
                {
                    _margins = new Margins(4, 4, 4, 4);
                }
                return _margins;
            }
        }
        Margins _margins;

    }
}
