/*
 * Named void callback signatures, one per argument shape, including one that passes a WinForms
 * TreeNodeCollection.
 */
using System.Windows.Forms;

namespace CommonTypes
{
    public delegate void DelegateBool(bool b);
    public delegate void DelegateInt(int i);
    public delegate void DelegateNoArg();
    public delegate void DelegateString(string s);
    public delegate void DelegateIntString(int i, string s);
    public delegate void DelegateTreeNodeCollection(TreeNodeCollection node);
}
