// Stand-in for the Windows Forms designer's reference service, which Mono's DesignSurface does not offer.
// Only GetReference(name) is called (by Resizer's MainContainer and MainContainerStartSize getters);
// it looks the name up among the sited components of the designer host's container.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Draterio.Windows.Forms
{
    public class ReferenceService : IReferenceService
    {
        private readonly IDesignerHost Host;

        public ReferenceService(IDesignerHost host)
        {
            Host = host;
        }

        public object GetReference(string name)
        {
            return Host.Container.Components[name];
        }

        public IComponent GetComponent(object reference) { throw new NotSupportedException(); }
        public string GetName(object reference) { throw new NotSupportedException(); }
        public object[] GetReferences() { throw new NotSupportedException(); }
        public object[] GetReferences(Type baseType) { throw new NotSupportedException(); }
    }
}
