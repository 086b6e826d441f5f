// The GalvoNix types that stand only here are compiled into 005 zendeNia too, in namespace GalvoNix;
// the broker's own types stay in namespace AllaTor.
global using AllaTor;
global using GalvoNix;
