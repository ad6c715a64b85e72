/*
 * Scales the child controls of one main container in proportion to how far that container's client
 * size has moved from a recorded starting size. Assigning MainContainer hooks the container's
 * Resize and VisibleChanged events to ResizeControls, and its ControlAdded and ControlRemoved
 * events to flag handlers. Each pass counts the controls recursively, then, when SmartDetect is on
 * or on the first pass, CheckControlStates either rebuilds ResizeArray from scratch or re-bases
 * entries that were moved from outside. SetControlSizes then scales every recorded control from
 * its baseline. ResizeArray, the three counters, ControlsState and FSizeCheck are shared by all
 * these steps.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Draterio.Windows.Forms
{
    [ToolboxBitmapAttribute(typeof(Resizer), "Resizer.Resizer.bmp")]
    [LicenseProviderAttribute(typeof(DraterioLicenseProvider))]
    public class Resizer : Component
    {
        /// <summary>
        /// Designer component container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Main container whose client size drives all scaling; set once through MainContainer and
        /// walked recursively by ControlCount and CheckControlsNew.
        /// </summary>
        private Control PContainer = null;
        private bool PEnabled;
        private bool PSmartDetect;
        private bool PWorkAtDesignTime;
        private bool PResizeFont;
        private string PTag;
        /// <summary>
        /// One entry per recorded control, rebuilt by CheckControlsNew; emptied whenever a full
        /// rebuild is needed, because CheckControlsNew appends after whatever it already holds.
        /// </summary>
        private ResizeType[] ResizeArray;

        //LicenseObject : Korsan
        #region "License and About Codes"
        private License Korsan = null;
        #endregion

        #region "Events and Their Dekegates"
        /// <summary>
        /// Receives the computed bounds and font size by reference, so a handler can change them
        /// before they are applied, or set Ignore to leave this control untouched and its Last
        /// values unchanged.
        /// </summary>
        public delegate void BeforeResizeControlEventHandler(Control CurrentControl, ref double NewLeft, ref double NewTop, ref double NewHeight, ref double NewWidth, ref double NewFontSize, ref bool Ignore);

        [BrowsableAttribute(true), CategoryAttribute("Resize"), DescriptionAttribute("Occurs just before a control is being resized.")]
        public event BeforeResizeControlEventHandler BeforeResizeControl;

        /// <summary>
        /// XScale and YScale are the main container's current client width and height divided by
        /// MainContainerStartSize, raised once per SetControlSizes pass.
        /// </summary>
        public delegate void AfterResizeEventHandler(double XScale, double YScale);

        [BrowsableAttribute(true), CategoryAttribute("Resize"), DescriptionAttribute("Occurs after the main container has been resized.")]
        public event AfterResizeEventHandler AfterResize;
        #endregion
        #region "Structure for Resize and Control Detect Operations"
        /// <summary>
        /// Baseline and bookkeeping for one control. The First values and ContainerFirst sizes are
        /// what scaling starts from; the Last values are what the control held after the last pass,
        /// and CheckControls compares them with the live control to detect outside changes.
        /// </summary>
        private struct ResizeType
        {
            public Control RControl;
            //Control's first location and size in design-time mode:
            public double FirstLeft;
            public double FirstTop;
            public double FirstHeight;
            public double FirstWidth;
            public double FirstFont;
            //Control's last location and size:
            public double LastLeft;
            public double LastTop;
            public double LastHeight;
            public double LastWidth;
            public double LastFont;
            //Control's assigned container:
            public Control CContainer;
            /// <summary>
            /// Container client size at the time the baseline was taken; SetControlSizes divides by
            /// it, so zero is handled specially there.
            /// </summary>
            public double ContainerFirstHeight;
            public double ContainerFirstWidth;
            //Control's assigned container's last location and size:
            public double ContainerLastHeight;
            public double ContainerLastWidth;
        }
        #endregion

        #region "Used for Obtaining Required Information"
        //Desing-Time
        private System.Drawing.Size PCStartSize;

        //CControl:Container, CCount:Count of Controls
        private void ControlCount(Control CControl)
        {
            // Adds each level's child count to TCCount and recurses into children that have
            // children of their own, except MdiClient and UserControl children, which are counted
            // but not descended into. ResizeControls resets TCCount to zero before calling this.
            TCCount += CControl.Controls.Count;
            int cmax = CControl.Controls.Count - 1;
            //Stop when there is no control:
            if (cmax != -1)
            {
                for (int c = 0; c <= cmax; c++)
                {
                    //Ignore MDIClients:
                    if (!(CControl.Controls[c] is MdiClient))
                    {
                        if (CControl.Controls[c].Controls.Count > 0 && !(CControl.Controls[c] is UserControl))
                        {
                            ControlCount(CControl.Controls[c]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Control total seen by the last CheckControlStates; zero means no pass has recorded
        /// controls yet, which both forces CheckControlStates and keeps SetControlSizes from doing
        /// anything.
        /// </summary>
        private int CCount = 0;
        /// <summary>
        /// Total just counted by ControlCount during the current pass.
        /// </summary>
        private int TCCount = 0;
        /// <summary>
        /// Number of entries added so far in the current rebuild; CheckControls(true) resets it
        /// before CheckControlsNew starts appending.
        /// </summary>
        private int NCCount = 0;
        /// <summary>
        /// Cleared by the add/remove handlers so that the next CheckControlStates rebuilds
        /// ResizeArray even if the count happens to match.
        /// </summary>
        private bool ControlsState = true;

        //Control's state is changed by control adding and removing events:
        private void ControlsAdded(object sender, ControlEventArgs e)
        {
            // Hooked on the main container and on every recorded control, so an addition anywhere
            // in the recorded tree forces a rebuild.
            ControlsState = false;
        }
        private void ControlsRemoved(object sender, ControlEventArgs e)
        {
            // Besides flagging a rebuild, a removed Splitter loses the SplitterMoved subscription
            // that CheckControlsNew gave it.
            ControlsState = false;
            //Remove the event also:
            if (e.Control is Splitter)
            {
                //In-scope: Slow
                ((Splitter)e.Control).SplitterMoved -= new SplitterEventHandler(SplitterMoved);
            }
        }
        /// <summary>
        /// When a recorded splitter moves, the neighbouring controls have been resized by docking
        /// rather than by this component, so CheckControls(false) turns their new bounds into fresh
        /// baselines before the resize pass runs; otherwise the pass would scale from stale values
        /// and undo the splitter move.
        /// </summary>
        private void SplitterMoved(object sender, SplitterEventArgs e)
        {
            for (int i = 0; i <= (ResizeArray.Length - 1); i++)
            {
                if (ResizeArray[i].RControl == (Control)sender)
                {
                    CheckControls(false);
                    break;
                }
            }
            // Runs the full resize pass whether or not the sender was found in ResizeArray.
            ResizeControls(sender, e);
        }
        /// <summary>
        /// True until the first CheckControlsNew pass over a main container that has children;
        /// while true, main-container entries take MainContainerStartSize as their container
        /// baseline instead of the live client size.
        /// </summary>
        private bool FSizeCheck = true;
        #endregion

        //Used to check:
        private void CheckControls(bool IsNew)
        {
            //Both are for determining if resize process is required:
            //1-) Compare Control and It's Container's Last Values and Real-Time Values.
            //2-) SmartDetect and CheckControls are for working faster,
            //    SD will check if a process is required and make CG work only if it is,
            //    CG will determine which controls are changed after that.
            //If there is a new control set the control informatios:
            if (IsNew)
            {
                //It's-Entered-1-Time-Only-After-a-Control-Has-Removed_
                NCCount = 0;
                //PContainer is used because it is the default container
                CheckControlsNew(PContainer);
            }
            else
            {
                //Check if one of the values is modified
                bool Changable = false;
                // Re-bases any entry whose control no longer matches what the last pass left it
                // at, making its current bounds, font and parent size the new starting point.
                for (int i = 0; i <= (ResizeArray.Length - 1); i++)
                {
                    //If the Control is in container recheck!
                    //Current parent of the control:
                    if (ResizeArray[i].RControl.Parent != null)
                    {
                        // Only the dimensions a dock style leaves to the control are compared: Top
                        // and Bottom docking fixes width and position, Left and Right fixes height
                        // and position, so changes there are layout, not outside edits.
                        switch (ResizeArray[i].RControl.Dock)
                        {
                            case DockStyle.None://Free
                                if (ResizeArray[i].LastHeight != ResizeArray[i].RControl.Height || ResizeArray[i].LastWidth != ResizeArray[i].RControl.Width || ResizeArray[i].LastTop != ResizeArray[i].RControl.Top || ResizeArray[i].LastLeft != ResizeArray[i].RControl.Left || ResizeArray[i].LastFont != ResizeArray[i].RControl.Font.Size)
                                {
                                    Changable = true;
                                }
                                break;
                            case DockStyle.Top:
                                //If LastHeight <> Control's Height Or Font Changes
                                if (ResizeArray[i].LastHeight != ResizeArray[i].RControl.Height || ResizeArray[i].LastFont != ResizeArray[i].RControl.Font.Size)
                                {
                                    Changable = true;
                                }
                                break;
                            case DockStyle.Bottom:
                                //If LastHeight <> Control's Height Or Font Changes
                                if (ResizeArray[i].LastHeight != ResizeArray[i].RControl.Height || ResizeArray[i].LastFont != ResizeArray[i].RControl.Font.Size)
                                {
                                    Changable = true;
                                }
                                break;
                            case DockStyle.Left:
                                //If LastWidth <> Control's Width Or Font Changes
                                if (ResizeArray[i].LastWidth != ResizeArray[i].RControl.Width || ResizeArray[i].LastFont != ResizeArray[i].RControl.Font.Size)
                                {
                                    Changable = true;
                                }
                                break;
                            case DockStyle.Right:
                                //If LastWidth <> Control's Width Or Font Changes
                                if (ResizeArray[i].LastWidth != ResizeArray[i].RControl.Width || ResizeArray[i].LastFont != ResizeArray[i].RControl.Font.Size)
                                {
                                    Changable = true;
                                }
                                break;
                            // Fill-docked controls are sized entirely by layout, so they are never
                            // re-based.
                            case DockStyle.Fill:
                                break;
                        }
                        // Changable is reset at the end of this block so that each entry is judged
                        // on its own values and not on an earlier entry's change.
                        if (Changable)
                        {
                            //Set new container client size
                            ResizeArray[i].FirstHeight = ResizeArray[i].RControl.Height;
                            ResizeArray[i].FirstWidth = ResizeArray[i].RControl.Width;
                            ResizeArray[i].FirstLeft = ResizeArray[i].RControl.Left;
                            ResizeArray[i].FirstTop = ResizeArray[i].RControl.Top;
                            ResizeArray[i].FirstFont = ResizeArray[i].RControl.Font.Size;
                            ResizeArray[i].LastHeight = ResizeArray[i].FirstHeight;
                            ResizeArray[i].LastWidth = ResizeArray[i].FirstWidth;
                            ResizeArray[i].LastLeft = ResizeArray[i].FirstLeft;
                            ResizeArray[i].LastTop = ResizeArray[i].FirstTop;
                            ResizeArray[i].LastFont = ResizeArray[i].FirstFont;
                            // The parent is re-read because the control may have been moved into
                            // another container since it was recorded.
                            ResizeArray[i].CContainer = ResizeArray[i].RControl.Parent;
                            //Container may be not the first container, so get new size!
                            ResizeArray[i].ContainerFirstHeight = ResizeArray[i].CContainer.ClientSize.Height;
                            ResizeArray[i].ContainerFirstWidth = ResizeArray[i].CContainer.ClientSize.Width;
                            ResizeArray[i].ContainerLastHeight = ResizeArray[i].ContainerFirstHeight;
                            ResizeArray[i].ContainerLastWidth = ResizeArray[i].ContainerFirstWidth;
                            Changable = false;
                        }
                    }
                }
            }
        }
        //It is slower then CheckControls, and it is used to determine the new controls' values:
        private void CheckControlsNew(Control CControl)
        {
            // Walks the tree depth first, appending one entry per child in visiting order, so a
            // parent's entry always precedes its children's. MdiClient children are skipped and
            // their own children are never recorded.
            int cmax = CControl.Controls.Count - 1;
            //Stop when there is no control:
            if (cmax != -1)
            {
                for (int c = 0; c <= cmax; c++)
                {
                    //Ignore MDIClients:
                    if (!(CControl.Controls[c] is MdiClient))
                    {
                        if (CControl.Controls[c].Parent != null)
                        {
                            // Growth is one slot at a time: a new array of NCCount entries
                            // receives the old entries and the new one, then replaces ResizeArray.
                            // This requires ResizeArray to hold exactly NCCount-1 entries here,
                            // which is why callers empty it and reset NCCount first.
                            NCCount += 1;
                            //Make resize array dynamic:
                            ResizeType[] ATemp = new ResizeType[NCCount];
                            ResizeArray.CopyTo(ATemp, 0);//Copy the array to new

                            //Add event for: Splitter control:
                            if (CControl.Controls[c] is Splitter)
                            {
                                //In-scope :Slow
                                ((Splitter)CControl.Controls[c]).SplitterMoved -= new SplitterEventHandler(SplitterMoved);
                                ((Splitter)CControl.Controls[c]).SplitterMoved += new SplitterEventHandler(SplitterMoved);
                            }
                            //Same:
                            ATemp[NCCount - 1].RControl = CControl.Controls[c];
                            ATemp[NCCount - 1].FirstHeight = CControl.Controls[c].Height;
                            ATemp[NCCount - 1].FirstWidth = CControl.Controls[c].Width;
                            ATemp[NCCount - 1].FirstLeft = CControl.Controls[c].Left;
                            ATemp[NCCount - 1].FirstTop = CControl.Controls[c].Top;
                            ATemp[NCCount - 1].FirstFont = CControl.Controls[c].Font.Size;
                            ATemp[NCCount - 1].LastHeight = ATemp[NCCount - 1].FirstHeight;
                            ATemp[NCCount - 1].LastWidth = ATemp[NCCount - 1].FirstWidth;
                            ATemp[NCCount - 1].LastLeft = ATemp[NCCount - 1].FirstLeft;
                            ATemp[NCCount - 1].LastTop = ATemp[NCCount - 1].FirstTop;
                            ATemp[NCCount - 1].LastFont = ATemp[NCCount - 1].FirstFont;
                            ATemp[NCCount - 1].CContainer = CControl.Controls[c].Parent;
                            //The main container:
                            if (ATemp[NCCount - 1].CContainer == PContainer && FSizeCheck)
                            {
                                // On the first pass the main container's children are scaled
                                // against the start size, so a form that is already larger than
                                // its designed size at first display gets its controls enlarged on
                                // that first pass. Example: start width 400, live width 600,
                                // control left 10 becomes 15.
                                ATemp[NCCount - 1].ContainerFirstHeight = this.PCStartSize.Height;
                                ATemp[NCCount - 1].ContainerFirstWidth = this.PCStartSize.Width;
                            }
                            //For containers other than main container:
                            else
                            {
                                // Nested containers, and the main container after the first pass,
                                // use their client size at the moment of recording, so the current
                                // layout becomes the baseline.
                                ATemp[NCCount - 1].ContainerFirstHeight = ATemp[NCCount - 1].CContainer.ClientSize.Height;
                                ATemp[NCCount - 1].ContainerFirstWidth = ATemp[NCCount - 1].CContainer.ClientSize.Width;
                            }
                            ATemp[NCCount - 1].ContainerLastHeight = ATemp[NCCount - 1].ContainerFirstHeight;
                            ATemp[NCCount - 1].ContainerLastWidth = ATemp[NCCount - 1].ContainerFirstWidth;

                            //Remove and Add Events for Control (removed first, so a rebuild doesn't subscribe them twice)
                            ATemp[NCCount - 1].RControl.ControlRemoved -= new ControlEventHandler(ControlsRemoved);
                            ATemp[NCCount - 1].RControl.ControlAdded -= new ControlEventHandler(ControlsAdded);
                            ATemp[NCCount - 1].RControl.ControlRemoved += new ControlEventHandler(ControlsRemoved);
                            ATemp[NCCount - 1].RControl.ControlAdded += new ControlEventHandler(ControlsAdded);
                            // The handlers were removed and re-added just above so that repeated
                            // rebuilds leave each control with a single subscription.
                            ResizeArray = new ResizeType[NCCount];
                            ATemp.CopyTo(ResizeArray, 0);

                            // UserControl children are recorded but not descended into, matching
                            // ControlCount.
                            if (CControl.Controls[c].Controls.Count > 0 && !(CControl.Controls[c] is UserControl))
                            {
                                CheckControlsNew(CControl.Controls[c]);
                            }
                        }
                    }
                }
            }
            // Only the top-level call for the main container clears FSizeCheck, and only when that
            // container had children, so an empty container keeps using the start size later.
            if (cmax != -1 && FSizeCheck && CControl == PContainer)
            {
                FSizeCheck = false;
            }
        }
        #region "Used for Resizing"
        /// <summary>
        /// New bounds are each baseline multiplied by the ratio of the container's current to first
        /// client size, per axis. Example: container 400x300 grown to 800x450 gives ratios 2 and
        /// 1.5; a control at left 20, top 40, size 100x30 becomes left 40, top 60, size 200x45.
        /// </summary>
        private void SetControlSizes()
        {
            //Don't automatically set control sizes when resizer control enters the scope!
            if (CCount != 0)
            {
                for (int i = 0; i <= (ResizeArray.Length - 1); i++)
                {
                    //Container last height and width:
                    ResizeArray[i].ContainerLastWidth = ResizeArray[i].CContainer.ClientSize.Width;
                    ResizeArray[i].ContainerLastHeight = ResizeArray[i].CContainer.ClientSize.Height;
                    //A container that had no client size when it was recorded (e.g. a minimized form)
                    //takes its first non-zero size as its starting size; until then the control is left as it is:
                    if (ResizeArray[i].ContainerFirstWidth == 0) { ResizeArray[i].ContainerFirstWidth = ResizeArray[i].ContainerLastWidth; }
                    if (ResizeArray[i].ContainerFirstHeight == 0) { ResizeArray[i].ContainerFirstHeight = ResizeArray[i].ContainerLastHeight; }
                    if (ResizeArray[i].ContainerFirstWidth == 0 || ResizeArray[i].ContainerFirstHeight == 0) { continue; }

                    //New properties:
                    double NLeft = ResizeArray[i].ContainerLastWidth / ResizeArray[i].ContainerFirstWidth * ResizeArray[i].FirstLeft;
                    // Results are truncated when cast to int, so 45.9 becomes 45; because the
                    // baseline is never overwritten here, repeated resizes do not accumulate
                    // rounding error.
                    double NWidth = ResizeArray[i].ContainerLastWidth / ResizeArray[i].ContainerFirstWidth * ResizeArray[i].FirstWidth;

                    double NTop = ResizeArray[i].ContainerLastHeight / ResizeArray[i].ContainerFirstHeight * ResizeArray[i].FirstTop;
                    double NHeight = ResizeArray[i].ContainerLastHeight / ResizeArray[i].ContainerFirstHeight * ResizeArray[i].FirstHeight;

                    // With the ratios 2 and 1.5 from the example, the font uses 1.5, so a 10-point
                    // font becomes 15 points and text grows no faster than the shorter axis
                    // allows.
                    double NFontSize;
                    //Always resize font proportional to the smallest value:
                    if ((ResizeArray[i].ContainerLastWidth / ResizeArray[i].ContainerFirstWidth) > (ResizeArray[i].ContainerLastHeight / ResizeArray[i].ContainerFirstHeight))
                    {
                        NFontSize = (ResizeArray[i].ContainerLastHeight / ResizeArray[i].ContainerFirstHeight) * ResizeArray[i].FirstFont;
                    }
                    else
                    {
                        NFontSize = (ResizeArray[i].ContainerLastWidth / ResizeArray[i].ContainerFirstWidth) * ResizeArray[i].FirstFont;
                    }

                    //Before control resizing event:
                    bool IgnoreControl = false;
                    // Handlers receive the values after scaling but before they are applied, in
                    // the order left, top, height, width, font size.
                    if (this.BeforeResizeControl != null)
                    {
                        this.BeforeResizeControl(ResizeArray[i].RControl, ref NLeft, ref NTop, ref NHeight, ref NWidth, ref NFontSize, ref IgnoreControl);
                    }
                    if (!IgnoreControl)
                    {
                        //Set Control Properties:
                        ResizeArray[i].RControl.Height = (int)NHeight;
                        // Height and width are set before position; each assignment is a separate
                        // change to the control.
                        ResizeArray[i].RControl.Width = (int)NWidth;
                        ResizeArray[i].RControl.Left = (int)NLeft;
                        ResizeArray[i].RControl.Top = (int)NTop;

                        //Resize Font:
                        if (this.PResizeFont && NFontSize > 0)
                        {
                            // A new Font keeps the family and style and only changes size; a
                            // non-positive size from an event handler is left unapplied.
                            ResizeArray[i].RControl.Font = new Font(ResizeArray[i].RControl.Font.FontFamily, Convert.ToSingle(NFontSize), ResizeArray[i].RControl.Font.Style);
                        }

                        //Set Control Last Values:
                        ResizeArray[i].LastHeight = ResizeArray[i].RControl.Height;
                        // Last values are read back from the control rather than taken from the
                        // computed numbers, so CheckControls compares against what the control
                        // actually holds and does not mistake its own truncation or constraints
                        // for an outside change.
                        ResizeArray[i].LastWidth = ResizeArray[i].RControl.Width;
                        ResizeArray[i].LastLeft = ResizeArray[i].RControl.Left;
                        ResizeArray[i].LastTop = ResizeArray[i].RControl.Top;
                        ResizeArray[i].LastFont = ResizeArray[i].RControl.Font.Size;
                    }
                }
                //Out of the loop:

                if (this.AfterResize != null) { this.AfterResize(Convert.ToDouble(PContainer.ClientSize.Width) / Convert.ToDouble(PCStartSize.Width), Convert.ToDouble(PContainer.ClientSize.Height) / Convert.ToDouble(PCStartSize.Height)); }
            }
        }
        #endregion

        /// <summary>
        /// A changed control count or a flagged add/remove empties ResizeArray and records every
        /// control afresh; otherwise the existing entries are only re-based where they were changed
        /// from outside. Either way CCount then takes the new total.
        /// </summary>
        private void CheckControlStates()
        {
            //If a new control is created, it is added to the array:
            if (CCount != TCCount || !ControlsState)
            {
                ControlsState = true;
                //Recreate ResizeArray
                ResizeArray = new ResizeType[0];
                // CheckControls(true) resets NCCount and walks from the main container.
                CheckControls(true);
            }
            else
            {
                CheckControls(false);
            }
            // From this point CCount is non-zero if any control was counted, which lets
            // SetControlSizes run.
            CCount = TCCount;
        }
        /// <summary>
        /// Entry point for container Resize and VisibleChanged and for splitter moves. Does nothing
        /// while disabled, or in the designer unless WorkAtDesignTime is set.
        /// </summary>
        private void ResizeControls(object sender, System.EventArgs e)
        {
            //If Control is enabled:
            if (this.PEnabled)
            {
                //If Control is working at design time:
                if ((DesignMode && WorkAtDesignTime) || !DesignMode)
                {
                    //Get count of all the controls:
                    TCCount = 0;
                    // The recount happens on every pass; a container with no children ends the
                    // pass before any array work.
                    ControlCount(PContainer);
                    // With SmartDetect off, CheckControlStates runs only on the first pass while
                    // CCount is still zero; later passes scale the already recorded entries.
                    if (TCCount != 0)
                    {
                        //Check only if a control is added or container is resized:
                        if (PSmartDetect || CCount == 0) { CheckControlStates(); }
                        //Set control sizes:
                        SetControlSizes();
                    }
                }
            }
        }
        #region "Public Properties"
        /// <summary>
        /// Turning this on rebuilds ResizeArray from the current layout and also forces SmartDetect
        /// on.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("Options"), DescriptionAttribute("Indicates whether the Resizer control will work at Design-Time or not.")]
        public bool WorkAtDesignTime
        {
            get
            {
                return PWorkAtDesignTime;
            }
            set
            {
                //At runtime reset controls:
                if (value == true && PWorkAtDesignTime == false)
                {
                    // The rebuild walks the main container, so MainContainer has to be assigned
                    // before this setter changes from false to true.
                    ControlsState = true;
                    ResizeArray = new ResizeType[0];
                    CheckControls(true);
                }
                PWorkAtDesignTime = value;
                //Force SmartDetect if WorkAtDesignTime is True
                if (value && !PSmartDetect) { SmartDetect = true; }
            }
        }
        /// <summary>
        /// Controls whether each pass checks for added, removed or externally changed controls
        /// before scaling.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("Options"), DescriptionAttribute("Indicates whether the Resizer control will check if the controls last size and position has been changed since the last resize process.")]
        public bool SmartDetect
        {
            get
            {
                return PSmartDetect;
            }
            set
            {
                // In the designer with WorkAtDesignTime on, setting false shows a warning and
                // returns, keeping SmartDetect true.
                if (PWorkAtDesignTime && !value && DesignMode)
                {
                    MessageBox.Show("You can't set 'SmartDetect' to False when you're at Design-Time and 'WorkAtDesignTime' is set to True.", "Draterio! Resizer Control", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                PSmartDetect = value;
            }
        }
        /// <summary>
        /// Turning this back on rebuilds ResizeArray, so the layout present at that moment becomes
        /// the new baseline.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("Options"), DescriptionAttribute("Indicates whether the control is enabled.")]
        public bool Enabled
        {
            get
            {
                return PEnabled;
            }
            set
            {
                //At runtime reset controls:
                if (value == true && PEnabled == false)
                {
                    ControlsState = true;
                    ResizeArray = new ResizeType[0];
                    CheckControls(true);
                }
                PEnabled = value;
            }
        }
        /// <summary>
        /// Switching from false to true rebuilds ResizeArray so that font baselines are taken from
        /// the current fonts.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("Options"), DescriptionAttribute("Indicates whether the fonts of the controls will be resized.")]
        public bool ResizeFont
        {
            get
            {
                return PResizeFont;
            }
            set
            {
                //At runtime reset controls:
                if (value == true && PResizeFont == false)
                {
                    ControlsState = true;
                    ResizeArray = new ResizeType[0];
                    CheckControls(true);
                }
                PResizeFont = value;
            }
        }
        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        [BrowsableAttribute(true), CategoryAttribute("Data"), DescriptionAttribute("User defined data associated with the control.")]
        public string Tag
        {
            get
            {
                return PTag;
            }
            set
            {
                PTag = value;
            }
        }
        #endregion

        /// <summary>
        /// Container.Add sites this component, which MainContainer's setter requires before it
        /// hooks the container events. This path does not run license validation.
        /// </summary>
        public Resizer(IContainer container)
        {
            //Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Sets the default option values and an empty ResizeArray.
            InitializeComponent();
        }
        /// <summary>
        /// LicenseManager.Validate throws a LicenseException when no valid license is granted, so
        /// construction fails in that case; the returned license is kept for disposal.
        /// </summary>
        public Resizer()//: base() - Automatically fired
        {
            //Runtime License Applicator
            Korsan = LicenseManager.Validate(typeof(Resizer), this);

            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region "About"
        /// <summary>
        /// Always empty and ignores assignments; present only so the property grid shows an entry
        /// with the given editor.
        /// </summary>
        [BrowsableAttribute(true), EditorAttribute("Draterio.Windows.Forms.DraterioAboutUITypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public string About { get { return ""; } set { } }
        #endregion

        #region " Component Designer generated code "
        /// <summary>
        /// Detaches the four handlers that MainContainer's setter attached, then disposes the
        /// license and the component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Runtime RES
                if (PContainer != null)
                {
                    PContainer.VisibleChanged -= new EventHandler(ResizeControls);
                    PContainer.Resize -= new EventHandler(ResizeControls);
                    PContainer.ControlAdded -= new ControlEventHandler(ControlsAdded);
                    PContainer.ControlRemoved -= new ControlEventHandler(ControlsRemoved);
                }
                //Runtime LicenseDispose
                if (!(Korsan == null))
                {
                    Korsan.Dispose();
                    Korsan = null;
                }
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            // Called in both the disposing and finalizing paths, as the Dispose pattern expects.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hidden from the property grid; the getter only yields a value inside the designer.
        /// </summary>
        [BrowsableAttribute(false)]
        public Control MainContainer
        {
            get
            {
                Control Container = null;
                Control MContainer = null;
                // Outside the designer, or when unsited, the getter returns null.
                if (DesignMode && Site != null)
                {
                    System.ComponentModel.Design.IDesignerHost DHost = (System.ComponentModel.Design.IDesignerHost)Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
                    if (DHost != null) { Container = (Control)DHost.RootComponent; }

                    System.ComponentModel.Design.IReferenceService DReference = (System.ComponentModel.Design.IReferenceService)Site.GetService(typeof(System.ComponentModel.Design.IReferenceService));
                    // The root component is looked up again by name through the reference service,
                    // and that reference is what the getter returns.
                    if (DReference != null) { MContainer = (Control)DReference.GetReference(Container.Name); }
                }
                return MContainer;
            }
            // Only the first assignment takes effect; later assignments, including null, are
            // ignored while a container is already held.
            set
            {
                //If There is no Container
                if (PContainer == null)
                {
                    PContainer = value;
                    
                    //Auto-Resize Functions
                    //Icon is missing at the component so check requried:
                    if (Site != null)
                    {
                        // Without a site the container is stored but no events are hooked, so
                        // resizing never happens automatically.
                        PContainer.VisibleChanged += new EventHandler(ResizeControls);
                        PContainer.Resize += new EventHandler(ResizeControls);
                        PContainer.ControlAdded += new ControlEventHandler(ControlsAdded);
                        PContainer.ControlRemoved += new ControlEventHandler(ControlsRemoved);
                    }
                }
            }
        }
        
        /// <summary>
        /// Baseline size of the main container, used by CheckControlsNew while FSizeCheck is true
        /// and by AfterResize for its scale factors.
        /// </summary>
        [BrowsableAttribute(false)]
        public System.Drawing.Size MainContainerStartSize
        {
            get
            {
                Control Container = null;
                System.Drawing.Size ContSize = new System.Drawing.Size(0, 0);
                // In the designer the getter reports the root component's current client size;
                // otherwise it returns 0x0.
                if (DesignMode && Site != null)
                {
                    System.ComponentModel.Design.IDesignerHost DHost = (System.ComponentModel.Design.IDesignerHost)Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
                    if (DHost != null) { Container = (Control)DHost.RootComponent; }

                    System.ComponentModel.Design.IReferenceService DReference = (System.ComponentModel.Design.IReferenceService)Site.GetService(typeof(System.ComponentModel.Design.IReferenceService));
                    if (DReference != null) { ContSize = ((Control)DReference.GetReference(Container.Name)).ClientSize; }
                }
                return ContSize;
            }
            set
            {
                //If Start Container Size is not set:
                if (PCStartSize.Height == 0 && PCStartSize.Width == 0)
                {
                    // Accepted only while the stored size is 0x0, so the first non-empty
                    // assignment fixes the baseline for good.
                    PCStartSize = value;
                }
            }
        }

        /// <summary>
        /// Defaults: enabled, font resizing on, SmartDetect and WorkAtDesignTime off, empty tag and
        /// no recorded controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.PEnabled = true;
            this.PResizeFont = true;
            this.PTag = "";
            this.PSmartDetect = false;
            this.PWorkAtDesignTime = false;
            this.ResizeArray = new ResizeType[0];
        }

        #endregion
    }
}
