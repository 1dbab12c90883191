// The C++/CLI support namespace that several files import. Its helpers (cli::array, safe_cast,
// pin_ptr) compiled to plain C#, so the namespace holds nothing; the declaration lets
// `using cli;` resolve.
namespace cli
{
}
