namespace Bravevia.IMotion.Data
{
    /// <summary>
    /// EtherCAT (CoE) data types, valued by their data type index.
    /// </summary>
    public enum EC_DataType
    {
        INT = 0x0003,
        DINT = 0x0004,
        UINT = 0x0006,
        UDINT = 0x0007
    }
}
