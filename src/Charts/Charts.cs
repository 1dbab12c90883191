// Native namespace that a first-commit file imports (src/Ui/SafetyDepthToolbar_t.cs); nothing
// declared in it is used yet.
namespace Charts
{
}
