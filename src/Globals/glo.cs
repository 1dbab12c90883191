// Some files name the Globals namespace glo; both names reach the same types.
global using glo = Globals;
