using System.Windows.Forms;

namespace ldr
{
  public static class FormResources
  {
    /// <summary>Applies the form's own .resx resources ("$this.Icon" and the like) to the form.</summary>
    public static void load_resources(Form form)
    {
      new System.ComponentModel.ComponentResourceManager(form.GetType()).ApplyResources(form, "$this");
    }
  }
}
