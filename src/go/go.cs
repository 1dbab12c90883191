// Native namespace that first-commit files import; nothing in it is used yet.
namespace go
{
}
