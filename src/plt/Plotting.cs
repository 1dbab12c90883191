// Some files name the plt namespace Plotting; both names reach the same types.
global using Plotting = plt;
