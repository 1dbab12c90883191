// Some files name the win namespace Windows2; both names reach the same types.
global using Windows2 = win;
