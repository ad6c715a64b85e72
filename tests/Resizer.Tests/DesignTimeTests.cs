/*
 * Tests of Resizer inside a designer. The first test reads the About property through
 * TypeDescriptor and expects its editor to be the modal DraterioAboutUITypeEditor. The second test
 * builds a DesignSurface with a Form root and a designer-made button. It registers a
 * ReferenceService over the host so that names resolve to sited components. It then expects a
 * Resizer created in the host's container to find the form and its client size on its own, and to
 * rescale the button at design time.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Xunit;

namespace Draterio.Windows.Forms.Tests
{
    public class DesignTimeTests
    {
        [Fact]
        public void AboutPropertyOffersTheModalAboutEditor()
        {
            var about = TypeDescriptor.GetProperties(new Resizer(new Container()))["About"];
            var editor = Assert.IsType<DraterioAboutUITypeEditor>(about.GetEditor(typeof(UITypeEditor)));
            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle());
        }

        [Fact]
        public void DesignerReadsTheFormAndScalesItWithWorkAtDesignTime()
        {
            using (var surface = new DesignSurface())
            {
                surface.BeginLoad(typeof(Form));
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                ((IServiceContainer)surface.GetService(typeof(IServiceContainer))).AddService(typeof(IReferenceService), new ReferenceService(host));
                var root = (Form)host.RootComponent;
                // ReferenceService looks components up by site name through Container.Components,
                // so the site is named along with the control.
                root.Site.Name = root.Name = "Form1";
                root.ClientSize = new Size(400, 300);
                var button = (Button)host.CreateComponent(typeof(Button));
                button.Bounds = new Rectangle(20, 10, 100, 30);
                root.Controls.Add(button);

                var resizer = new Resizer(host.Container);
                Assert.Same(root, resizer.MainContainer);
                Assert.Equal(new Size(400, 300), resizer.MainContainerStartSize);
                resizer.MainContainer = resizer.MainContainer;
                resizer.MainContainerStartSize = resizer.MainContainerStartSize;
                resizer.WorkAtDesignTime = true;
                // Switching WorkAtDesignTime on is expected to turn SmartDetect on too.
                Assert.True(resizer.SmartDetect);

                root.ClientSize = new Size(800, 600);
                root.ClientSize = new Size(400, 300);
                // The expected bounds are the placed (20, 10, 100, 30) halved, which is the ratio
                // of the last step (400/800, 300/600), not the unchanged bounds a full round trip
                // would give.
                Assert.Equal(new Rectangle(10, 5, 50, 15), button.Bounds);
            }
        }
    }
}
