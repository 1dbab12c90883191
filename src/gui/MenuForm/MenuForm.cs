// A namespace that first-commit files import but take nothing from; declared empty so that
// their using directives resolve.
namespace gui.MenuForm
{
}
