/*
 * A DataGridView subclass whose OnKeyDown passes Return, like every other key, unchanged to the
 * base handler.
 */
using System.Windows.Forms;
using std;
using global::bc;

namespace bz
{
  using System.Reflection;

  [System.Reflection.DefaultMember("Item")]
  class CustomDataGridView_t : DataGridView
  {
    public CustomDataGridView_t() : base()
    {

    }

    protected override void OnKeyDown( KeyEventArgs e )
    {
      if ( e.KeyCode == Keys.Return ) {
        base.OnKeyDown( e );
        return;
      }

      base.OnKeyDown( e );
    }
  };
}
