// Some files name the msclr namespace Interop; both names reach the same types.
global using Interop = msclr;
