/*
 * Holds a native dialog pointer in a managed object so it can be kept in a List.
 */
namespace RevitCadWrapper
{
  public class ManagedDialogWrapper
  {
    public unsafe ManagedDialogWrapper(CDialog* dlg)
    {
      m_dlg = dlg;
    }
    public unsafe CDialog* m_dlg;
  }
} //namespace RevitCadWrapper
