/*
 * Run-time tests of Resizer. DesignedForm wires a Resizer to a borderless form the way designer
 * code does, always with a designed size of 400x300, and opens the form at another client size.
 * Each test then checks bounds, fonts or event values against the ratio of the current size to the
 * designed size. Parallel test running is off for the whole assembly, so no two tests build forms
 * at once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Draterio.Windows.Forms.Tests
{
    public class ResizerTests
    {
        // A form designed at 400x300 and opened at the given client size, holding the given controls,
        // with a Resizer set up as the designer's generated code does it. The first pass runs on Show.
        private static Form DesignedForm(int width, int height, out Resizer resizer, params Control[] controls)
        {
            var form = new Form { StartPosition = FormStartPosition.Manual, FormBorderStyle = FormBorderStyle.None };
            var components = new Container();
            // The Resizer lives in this container, so disposing the form disposes the Resizer, as
            // a designer form's Dispose does with its components.
            form.Disposed += (s, e) => components.Dispose();
            resizer = new Resizer(components);
            resizer.MainContainer = form;
            // Every expected value comes from the ratio to this size; for example, 800x600 doubles
            // both axes.
            resizer.MainContainerStartSize = new Size(400, 300);
            form.ClientSize = new Size(width, height);
            form.Controls.AddRange(controls);
            return form;
        }

        private static Button NewButton() => new Button { Bounds = new Rectangle(20, 10, 100, 30) };

        [Fact]
        public void ScalesControlsWhenShownAndFollowsResizes()
        {
            var button = NewButton();
            var inner = new Label { Bounds = new Rectangle(10, 20, 40, 30) };
            var panel = new Panel { Bounds = new Rectangle(200, 100, 100, 100) };
            panel.Controls.Add(inner);
            using (var form = DesignedForm(800, 600, out _, button, panel))
            {
                form.Show();
                Assert.Equal(new Rectangle(40, 20, 200, 60), button.Bounds);
                // With a ratio of 2 on both axes, the panel goes from (200, 100, 100, 100) to
                // (400, 200, 200, 200), and the label inside it doubles as well, so nested
                // controls are scaled.
                Assert.Equal(new Rectangle(400, 200, 200, 200), panel.Bounds);
                Assert.Equal(new Rectangle(20, 40, 80, 60), inner.Bounds);

                // 600x450 is 1.5 times the designed size, not 0.75 of the previous 800x600, so the
                // expected (30, 15, 150, 45) is the design bounds times 1.5.
                form.ClientSize = new Size(600, 450);
                Assert.Equal(new Rectangle(30, 15, 150, 45), button.Bounds);
            }
        }

        [Fact]
        public void AControlWhoseContainerHadNoClientAreaAtARebuildScalesFromTheSizeItGets()
        {
            var inner = new Label { Bounds = new Rectangle(10, 20, 40, 30) };
            var panel = new Panel { Bounds = new Rectangle(200, 100, 100, 100) };
            panel.Controls.Add(inner);
            using (var form = DesignedForm(400, 300, out var resizer, panel))
            {
                resizer.SmartDetect = true;
                form.Show();
                // The zero-height panel has no client area at the rebuild that adding a control to
                // the form brings on, and the inner label is then expected to stay put at 800x600.
                panel.Height = 0;
                form.Controls.Add(new Label());
                form.ClientSize = new Size(800, 600);
                Assert.Equal(new Rectangle(10, 20, 40, 30), inner.Bounds);
                panel.Height = 100;
                form.ClientSize = new Size(400, 300);
                form.ClientSize = new Size(800, 600);
                // Once the panel has height again, shrinking and regrowing the form gives the
                // inner label its doubled bounds.
                Assert.Equal(new Rectangle(20, 40, 80, 60), inner.Bounds);
            }
        }

        [Theory]
        [InlineData(true, 15f)]
        [InlineData(false, 10f)]
        public void ScalesFontsByTheSmallerRatio(bool resizeFont, float expected)
        {
            var button = NewButton();
            button.Font = new Font(FontFamily.GenericSansSerif, 10f);
            // 800x450 gives ratios of 2 and 1.5. With ResizeFont on, the 10-point font is expected
            // to grow by the smaller ratio, to 15; with it off, the font stays at 10.
            using (var form = DesignedForm(800, 450, out var resizer, button))
            {
                resizer.ResizeFont = resizeFont;
                form.Show();
                Assert.Equal(expected, button.Font.Size, 3);
            }
        }

        [Fact]
        public void BeforeResizeControlCanIgnoreOrChangeAControl()
        {
            var ignored = NewButton();
            var changed = NewButton();
            using (var form = DesignedForm(800, 600, out var resizer, ignored, changed))
            {
                resizer.BeforeResizeControl += (Control c, ref double left, ref double top, ref double height, ref double width, ref double font, ref bool ignore) =>
                {
                    // Setting ignore leaves the control at its design bounds. Assigning left
                    // replaces the computed X, so this button ends at X 5 while its other values
                    // double.
                    if (c == ignored) ignore = true;
                    else left = 5;
                };
                form.Show();
                Assert.Equal(new Rectangle(20, 10, 100, 30), ignored.Bounds);
                Assert.Equal(new Rectangle(5, 20, 200, 60), changed.Bounds);
            }
        }

        [Fact]
        public void AfterResizeReportsTheScaleAgainstTheDesignedSize()
        {
            double x = 0, y = 0;
            using (var form = DesignedForm(800, 450, out var resizer, NewButton()))
            {
                resizer.AfterResize += (sx, sy) => { x = sx; y = sy; };
                form.Show();
                // The factors are 800/400 = 2.0 and 450/300 = 1.5.
                Assert.Equal(2.0, x);
                Assert.Equal(1.5, y);
            }
        }

        [Theory]
        [InlineData(true, 100, 100, 200, 200)]
        [InlineData(false, 20, 10, 40, 20)]
        public void SmartDetectKeepsAControlThatCodeMoved(bool smartDetect, int x400, int y400, int x800, int y800)
        {
            var button = NewButton();
            using (var form = DesignedForm(800, 600, out var resizer, button))
            {
                resizer.SmartDetect = smartDetect;
                form.Show();
                // With SmartDetect on, this code-made move is expected to survive the shrink and
                // then double to (200, 200). With it off, each resize puts the button back at its
                // scaled design location.
                button.Location = new Point(100, 100);
                form.ClientSize = new Size(400, 300);
                Assert.Equal(new Point(x400, y400), button.Location);
                form.ClientSize = new Size(800, 600);
                Assert.Equal(new Point(x800, y800), button.Location);
            }
        }

        [Fact]
        public void SmartDetectRecordsAControlAddedAtRunTime()
        {
            using (var form = DesignedForm(800, 600, out var resizer, NewButton()))
            {
                resizer.SmartDetect = true;
                form.Show();
                // The control is added after Show at 800x600. Growing to 1600x1200 leaves it
                // untouched, and returning to 800x600 halves it to (5, 5, 25, 10).
                var added = new Button { Bounds = new Rectangle(10, 10, 50, 20) };
                form.Controls.Add(added);
                form.ClientSize = new Size(1600, 1200);
                Assert.Equal(new Rectangle(10, 10, 50, 20), added.Bounds);
                form.ClientSize = new Size(800, 600);
                Assert.Equal(new Rectangle(5, 5, 25, 10), added.Bounds);
            }
        }

        [Fact]
        public void MovingASplitterKeepsTheDockedPanelsNewWidth()
        {
            var left = new Panel { Dock = DockStyle.Left, Width = 100 };
            var splitter = new Splitter { Dock = DockStyle.Left };
            // Controls added later dock first, so the left panel takes the left edge, the splitter
            // sits beside it and the Fill panel takes the rest.
            using (var form = DesignedForm(800, 600, out var resizer, new Panel { Dock = DockStyle.Fill }, splitter, left))
            {
                resizer.SmartDetect = true;
                form.Show();
                Assert.Equal(200, left.Width);
                splitter.SplitPosition = 300;
                form.ClientSize = new Size(400, 300);
                form.ClientSize = new Size(800, 600);
                // The dragged width of 300 is expected to outlast a round trip instead of being
                // reset to the scaled 200.
                Assert.Equal(300, left.Width);
            }
        }

        [Fact]
        public void DisabledLeavesControlsAloneAndResumesFromTheLayoutAsItIs()
        {
            var button = NewButton();
            using (var form = DesignedForm(800, 600, out var resizer, button))
            {
                form.Show();
                resizer.Enabled = false;
                form.ClientSize = new Size(400, 300);
                Assert.Equal(new Rectangle(40, 20, 200, 60), button.Bounds);
                resizer.Enabled = true;
                form.ClientSize = new Size(800, 600);
                // While disabled, the shrink left the 800x600 bounds in place. Once re-enabled,
                // the regrow doubles the (40, 20, 200, 60) found at 400x300 rather than returning
                // to the design layout.
                Assert.Equal(new Rectangle(80, 40, 400, 120), button.Bounds);
            }
        }

        [Fact]
        public void DisposedResizerNoLongerActs()
        {
            var button = NewButton();
            using (var form = DesignedForm(800, 600, out var resizer, button))
            {
                form.Show();
                resizer.Dispose();
                button.Bounds = new Rectangle(5, 5, 50, 20);
                form.ClientSize = new Size(400, 300);
                form.Hide();
                form.Show();
                // Neither the resize nor showing the form again changes the bounds set after
                // Dispose.
                Assert.Equal(new Rectangle(5, 5, 50, 20), button.Bounds);
            }
        }

        [Fact]
        public void ParameterlessCreationIsRefusedWithoutALicence()
        {
            // Every other test uses the constructor that takes a container. The parameterless one
            // is expected to throw, since DraterioLicenseProvider.GetLicense returns null.
            Assert.Throws<LicenseException>(() => new Resizer());
        }

        [Fact]
        public void ToolboxBitmapIsEmbedded()
        {
            var attribute = (ToolboxBitmapAttribute)typeof(Resizer).GetCustomAttributes(typeof(ToolboxBitmapAttribute), false)[0];
            Assert.Equal(new Size(16, 16), attribute.GetImage(typeof(Resizer)).Size);
        }

        [Fact]
        public void MdiClientIsNotScaledAndUserControlChildrenAreNot()
        {
            var inner = NewButton();
            var user = new UserControl { Bounds = new Rectangle(200, 100, 100, 100) };
            user.Controls.Add(inner);
            var seen = new List<Control>();
            using (var form = DesignedForm(800, 600, out var resizer, user))
            {
                // An MDI container gets an MdiClient among its controls. BeforeResizeControl is
                // expected to see only the UserControl, which doubles, while the button inside the
                // UserControl is neither passed to the handler nor scaled.
                form.IsMdiContainer = true;
                resizer.BeforeResizeControl += (Control c, ref double l, ref double t, ref double h, ref double w, ref double f, ref bool i) => seen.Add(c);
                form.Show();
                Assert.Equal(new Rectangle(400, 200, 200, 200), user.Bounds);
                Assert.Equal(new Rectangle(20, 10, 100, 30), inner.Bounds);
                Assert.Equal(new Control[] { user }, seen);
            }
        }
    }
}
