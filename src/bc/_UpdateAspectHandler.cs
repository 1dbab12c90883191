/*
 * The delegate takes a raw map.Aspect_t pointer, so it is declared unsafe.
 */
namespace bc
{
using std;


  internal unsafe delegate void UpdateAspectHandler_t( map.Aspect_t* aAspect );
}
