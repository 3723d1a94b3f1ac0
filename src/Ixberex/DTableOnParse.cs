/*
 * A callback type that takes a file's raw bytes.
 */
namespace Ixberex
{
    public delegate void DTableOnParse(byte[] fileData);
}
