/*
 * Two drive kinds, with usb as 0 and normal as 1, so an unset field is usb.
 */
namespace zendeNia.Transfer
{
    public enum DriveType
    {
        usb, normal
    }
    
}
