// Some files name the gdb namespace Database; both names reach the same types.
global using Database = gdb;
