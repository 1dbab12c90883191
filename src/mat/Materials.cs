// Some files name the mat namespace Materials; both names reach the same types.
global using Materials = mat;
