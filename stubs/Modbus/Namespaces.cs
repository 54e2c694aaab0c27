// Stands in for parts of the Modbus library that the programs name only in using lines
// (Modbus.Data, Modbus.Message, Modbus.Extensions.Enron): these keep the namespaces in existence.
namespace Modbus.Data
{
    internal static class DataNamespace
    {
    }
}

namespace Modbus.Message
{
    internal static class MessageNamespace
    {
    }
}

namespace Modbus.Extensions.Enron
{
    internal static class EnronNamespace
    {
    }
}
