/*
 * Stand-in for Prime31's GoogleSkuInfo (Android in-app billing plug-in): the store details of one
 * product. The game only receives lists of it and reads nothing, so it has no members here.
 */
namespace Prime31
{
    public class GoogleSkuInfo
    {
    }
}
