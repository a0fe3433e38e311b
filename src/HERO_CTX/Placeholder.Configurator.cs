// TEMPORARY PLACEHOLDER so the library builds while frmCTXConfigurator.Designer.cs is written.
// Whoever writes frmCTXConfigurator.Designer.cs deletes this file (git rm).
namespace HERO_CTX
{
    public partial class frmCTXConfigurator { private void InitializeComponent() { } }
}
