/*
 * Defines a two-state enum; gestellt is zero and so the default.
 */
namespace garviLor.Forms_Configuration
{
  public enum eBaggerLage
  {
    gestellt,
    gedreht
  }
}
