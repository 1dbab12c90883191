// Some files name the geo namespace Geometry; both names reach the same types.
global using Geometry = geo;
