/*
 * Builds a WinForms panel that shows one row per configuration parameter: a clickable name link, a
 * silver value background and a right-aligned value label. The current value of a parameter is not
 * stored here; it is pulled from the host through the OnGetValue or OnQueryValue callbacks and
 * matched against each option's hex Value. ShowParametersPanel must run before SetParameterValue
 * can find any value label, because it creates the labels named "label" plus the parameter index.
 * SetParameterValue writes an option's display text into that label and then notifies
 * OnUpdateValue subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xml2CSharp;

namespace ESMConfigurator
{
    /// <summary>
    /// Callback the host supplies to report the current raw value for a value id parsed from an
    /// option's hex ID.
    /// </summary>
    public delegate void _OnGetValue(UInt32 id, out UInt32 value);

    /// <summary>
    /// Alternative callback that also returns a request id and a third id; the lookups below read
    /// only its value output.
    /// </summary>
    public delegate void _OnQueryValue(UInt32 id, out UInt32 requestId, out UInt32 value, out UInt32 hoveId);

    /// <summary>
    /// Raised after SetParameterValue has written a parameter's text, unless the caller suppresses
    /// it.
    /// </summary>
    public delegate void _OnUpdateValue(Param param);

    public partial class ParametersPanel : UserControl
    {
        /// <summary>
        /// Makes ShowParametersPanel build its controls once; it becomes true only after a build
        /// with non-null Parameters.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Counts the rows built; skipped parameters are not counted.
        /// </summary>
        private int _panelItemPosition = 0;
        private int currPicNum = 1;
        private bool valuesReadDone = false;
        private _OnGetValue _onGetValue;
        private _OnQueryValue _onQueryValue;
        private _OnUpdateValue _onUpdateValue;
        /// <summary>
        /// Name links for parameters that have at least one option; parameters without options get
        /// a link that is not added here.
        /// </summary>
        private List<LinkLabel> questionsList = new List<LinkLabel>();
        /// <summary>
        /// Value labels for the same option-bearing parameters, kept in the same order as
        /// questionsList.
        /// </summary>
        private List<Label> valuesList = new List<Label>();
        private System.ComponentModel.IContainer components = null;
        public string Header { get; set; }
        public int NameHeight { get; set; }
        public int SeparatorWidth { get; set; }
        public int SeparatorHeight { get; set; }
        public Params Parameters { get; set; }
        public Params ForcedParameters { get; set; }

        /// <summary>
        /// Appends the name of every parameter with an empty option list to the caller's list. It
        /// returns false whenever the list ends up non-empty, so names the caller had already put
        /// in it also give false. A null list skips the check and gives true.
        /// </summary>
        public bool IsAllParametersDefined(ref List<string> undefinedParameters)
        {
            if (undefinedParameters == null)
                return true;

            for (int i = 0; i < Parameters.Param.Count; i++)
            {
                if (Parameters.Param[i].Option.Count == 0)
                {
                    undefinedParameters.Add(Parameters.Param[i].Name);
                }
            }
            if (undefinedParameters.Count > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Tries each option of the parameter at index in turn. It asks the host for the value of
        /// the option's ID and stops at the first option whose Value matches. Returns that option's
        /// ID, or 0 if index is out of range or nothing matches. Example: for ID "1A" the host
        /// reports 3 and Value is "03", so 26 is returned.
        /// </summary>
        public UInt32 GetParameterValue(int index)
        {
            UInt32 requestPId = 0;
            UInt32 pValue = 0;
            UInt32 pHoveId = 0;
            UInt32 pId = 0;

            if (index < Parameters.Param.Count)
            {
                // Find the needed Value Id
                foreach (var opt in Parameters.Param[index].Option)
                {
                    // OnGetValue takes priority over OnQueryValue. Exceptions from the callback or
                    // from parsing the ID are swallowed, and pValue then keeps its value from the
                    // previous option.
                    try
                    {
                        if (_onGetValue != null)
                            _onGetValue(UInt16.Parse(opt.ID, System.Globalization.NumberStyles.HexNumber), out pValue);
                        else if (_onQueryValue != null)
                            _onQueryValue(UInt16.Parse(opt.ID, System.Globalization.NumberStyles.HexNumber), out requestPId, out pValue, out pHoveId);
                    }
                    catch
                    {
                    }
                    // Parsing Value is outside the try, so a non-hex Value throws to the caller.
                    if (pValue == UInt16.Parse(opt.Value, System.Globalization.NumberStyles.HexNumber))
                    {
                        pId = UInt16.Parse(opt.ID, System.Globalization.NumberStyles.HexNumber);
                        break;
                    }
                }
            }
            return pId;
        }

        /// <summary>
        /// Uses the same matching as the index overload but returns the matching Option itself. It
        /// returns null when no option's Value equals the reported value.
        /// </summary>
        public Option GetParameterValue(Param param)
        {
            UInt32 requestPId = 0;
            UInt32 value = 0;
            UInt32 hoveId = 0;

            // Find the needed Value Id
            foreach (var opt in param.Option)
            {
                try
                {
                    if (_onGetValue != null)
                        _onGetValue(UInt16.Parse(opt.ID, System.Globalization.NumberStyles.HexNumber), out value);
                    else if (_onQueryValue != null)
                        _onQueryValue(UInt16.Parse(opt.ID, System.Globalization.NumberStyles.HexNumber), out requestPId, out value, out hoveId);
                }
                catch
                {
                }
                if (value == UInt16.Parse(opt.Value, System.Globalization.NumberStyles.HexNumber))
                {
                    return opt;
                }
            }

            return null;
        }

        /// <summary>
        /// The accessors combine and remove handlers on the backing field. With several
        /// subscribers, the out value comes from the last handler invoked.
        /// </summary>
        public event _OnGetValue OnGetValue
        {
            add
            {
                _onGetValue = (_OnGetValue)Delegate.Combine(_onGetValue, value);
            }
            remove
            {
                _onGetValue = (_OnGetValue)Delegate.Remove(_onGetValue, value);
            }
        }

        public event _OnQueryValue OnQueryValue
        {
            add
            {
                _onQueryValue = (_OnQueryValue)Delegate.Combine(_onQueryValue, value);
            }
            remove
            {
                _onQueryValue = (_OnQueryValue)Delegate.Remove(_onQueryValue, value);
            }
        }

        public event _OnUpdateValue OnUpdateValue
        {
            add
            {
                _onUpdateValue = (_OnUpdateValue)Delegate.Combine(_onUpdateValue, value);
            }
            remove
            {
                _onUpdateValue = (_OnUpdateValue)Delegate.Remove(_onUpdateValue, value);
            }
        }

        public ParametersPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the row controls on the first call that finds Parameters set; later calls do
        /// nothing. ypos advances only for rows actually built, so skipped parameters leave no gap.
        /// Each row is 30 + SeparatorHeight pixels tall. Example: with SeparatorHeight 2 and ypos
        /// 3, an inline row's top is 23 + 32*3 = 119.
        /// </summary>
        public void ShowParametersPanel(bool valueOnNewLine, int nameWidth, int valueWidth, bool skipUnvisible)
        {
            int ypos = 0;

            // Initialize if not initialized
            if (!_initialized)
            {
                if (Parameters != null)
                {
                    // This is an optimization , and the proper thing to do is to disable the painting of the window
                    this.SetStyle(ControlStyles.UserPaint, true);
                    this.SetStyle(ControlStyles.UserMouse, true);
                    this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                    this.DoubleBuffered = true;
                    // Layout is suspended while all controls are added and is resumed once after
                    // the loop.
                    this.SuspendLayout();
                    questionsList.Clear();

                    for (int i = 0; i < Parameters.Param.Count; i++)
                    {
                        int x;

                        // When skipUnvisible is set, any parameter whose name matches a
                        // ForcedParameters entry, ignoring case, gets no row. This is the same
                        // test FindHLConfigurationBasedMapping makes.
                        if(skipUnvisible && this.ForcedParameters != null)
                        {
                            Param param = Parameters.Param[i];
                            if (param == null)
                                continue;
                            
                            if (this.ForcedParameters.Param.FindIndex(delegate (Param p) { return string.Compare(p.Name, Parameters.Param[i].Name, true) == 0; }) >= 0)
                            {
                                continue;
                            }

                        }

                        LinkLabel NewQuestion = new LinkLabel();
                        Label NewValuesBackground = new Label();
                        // When ForcedParameters is present every row shifts right by 31, so the
                        // name starts at x = 62 instead of 31.
                        x = (this.ForcedParameters != null) ? 31 : 0;

                        // A separator is drawn only when SeparatorHeight is non-zero. It is placed
                        // at x 347 on the row's 36-based top.
                        if (this.SeparatorHeight != 0)
                        {
                            var sep = new Panel()
                            {
                                AutoSize = false,
                                BackColor = System.Drawing.Color.Red,
                                Location = new System.Drawing.Point(347, 36 + (30 + this.SeparatorHeight) * ypos),
                                Size = new System.Drawing.Size(this.SeparatorWidth, this.SeparatorHeight)
                            };
                            this.Controls.Add(sep);
                        }

                        var NewValue = new Label();

                        // Start to add option to each question
                        if (Parameters.Param[i].Option.Count != 0)
                        {
                            NewQuestion.LinkBehavior = LinkBehavior.SystemDefault;
                            NewQuestion.AutoSize = false;
                            NewQuestion.Tag = Parameters.Param[i];
                            valuesList.Add(NewValue);
                            questionsList.Add(NewQuestion);
                        }
                        else // if the option list is empty
                        {
                            NewQuestion.AutoSize = false;
                            NewQuestion.LinkBehavior = LinkBehavior.SystemDefault;
                            NewQuestion.Tag = Parameters.Param[i];
                        }

                        // With valueOnNewLine the name sits at top 36 and the value below it;
                        // inline rows use top 23 with the value to the right of the name.
                        if (valueOnNewLine)
                            NewQuestion.Location = new System.Drawing.Point(31 + x, 36 + (30 + this.SeparatorHeight) * ypos);
                        else
                            NewQuestion.Location = new System.Drawing.Point(31 + x, 23 + (30 + this.SeparatorHeight) * ypos);

                        NewQuestion.Size = new System.Drawing.Size(nameWidth, NameHeight);
                        NewQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        NewQuestion.AutoEllipsis = true;
                        NewQuestion.Text = Parameters.Param[i]?.Name;
                        NewQuestion.LinkColor = System.Drawing.Color.MediumBlue;
                        NewQuestion.Click += HelpButton_Click;

                        this.Controls.Add(NewQuestion);

                        NewValuesBackground.AutoSize = false;
                        NewValuesBackground.BackColor = System.Drawing.Color.Silver;
                        NewValuesBackground.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        NewValuesBackground.Tag = Parameters.Param[i];

                        if (valueOnNewLine)
                        {
                            // Stacked layout: the 19-pixel background starts 13 below the row top
                            // and the label 15 below it. Example: row top 132 gives 145 and 147.
                            NewValuesBackground.Location = new System.Drawing.Point(31 + x, 36 + 13 + (30 + this.SeparatorHeight) * ypos);
                            NewValuesBackground.Size = new System.Drawing.Size(valueWidth, 19);
                        }
                        else
                        {
                            NewValuesBackground.Location = new System.Drawing.Point(31 + x + nameWidth, 23 + (30 + this.SeparatorHeight) * ypos);
                            NewValuesBackground.Size = new System.Drawing.Size(valueWidth, NameHeight);
                        }
                        NewValuesBackground.BorderStyle = BorderStyle.Fixed3D;
                        this.Controls.Add(NewValuesBackground);

                        if (valueOnNewLine)
                        {
                            NewValue.Location = new System.Drawing.Point(31 + x, 36 + 15 + (30 + this.SeparatorHeight) * ypos);
                            NewValue.Size = new System.Drawing.Size(valueWidth - 4, 15);
                        }
                        else
                        {
                            // Inline layout: the label is inset 5 from the background's left edge
                            // and made 9 narrower, so it stays inside the background.
                            NewValue.Location = new System.Drawing.Point(31 + x + nameWidth + 5, 23 + (30 + this.SeparatorHeight) * ypos);
                            NewValue.Size = new System.Drawing.Size(valueWidth - (5 + 4), NameHeight);
                        }

                        NewValue.AutoSize = false;
                        // A zero name width docks the value label to fill the whole panel.
                        if (nameWidth == 0)
                            NewValue.Dock = System.Windows.Forms.DockStyle.Fill;
                        // Uses the index into Parameters.Param, not the row number;
                        // SetParameterValue finds the label by this name.
                        NewValue.Name = "label" + i; // naming it with the index of the parameter
                        NewValue.Tag = Parameters.Param[i];
                        NewValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        this.Controls.Add(NewValue);
                        // Brought to the front so the text draws over the silver background label
                        // added before it.
                        NewValue.BringToFront();

                        ypos++; // inrement the row number for formatting
                        _panelItemPosition++;
                    }
                    this.ResumeLayout(false);
                    this.PerformLayout();
                    _initialized = true;
                }
            }
        }

        /// <summary>
        /// Finds the parameter by reference, not by name, and searches child controls recursively
        /// for its "label" plus index control. The label gets the first entry of the option's
        /// Values; a null option or a missing label leaves the text unchanged. Subscribers are
        /// still notified even then, unless noFireOnUpdateValue is true.
        /// </summary>
        public void SetParameterValue(Param param, Option opt, bool noFireOnUpdateValue)
        {
            // try to find the relevant Question input 
            for (int i = 0; i < Parameters.Param.Count; i++)
            {
                if (param == Parameters.Param[i])
                {
                    Control[] valueLabels = this.Controls.Find("label" + i, true);
                    if (valueLabels.Length > 0 && opt != null)
                        valueLabels[0].Text = opt.Values[0].DisplayValue; // handling text values
                }
            }

            if (!noFireOnUpdateValue && _onUpdateValue != null)
                _onUpdateValue(param);
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
        }

        private void RefreshValues()
        {
        }

        /// <summary>
        /// True when ForcedParameters holds an entry whose name matches e's, ignoring case; false
        /// when ForcedParameters is null.
        /// </summary>
        private bool FindHLConfigurationBasedMapping(Param e)
        {
            if (this.ForcedParameters == null)
                return false;
            if (this.ForcedParameters.Param.Exists(p => string.Compare(p.Name, e.Name, true) == 0))
                return true;

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Plain holder that pairs a row index, set at construction, with a selection flag, a
        /// weight and an option.
        /// </summary>
        private class ParameterRow
        {
            private int index;
            private bool selected;
            private uint weight;
            private Option option;

            public int GetIndex()
            {
                return index;
            }

            public void SetIndex(int value)
            {
                index = value;
            }

            public bool IsSelected()
            {
                return selected;
            }

            public void SetSelected(bool value)
            {
                selected = value;
            }

            public uint GetWeight()
            {
                return weight;
            }

            public void SetWeight(uint value)
            {
                weight = value;
            }

            public Option GetOption()
            {
                return option;
            }

            public void SetOption(Option value)
            {
                option = value;
            }

            public ParameterRow(int index)
            {
                this.index = index;
            }
        }
    }
}
