/*
 * Lists document owners; their Description codes are what EnumExtensions uses to turn a member
 * into a code and back.
 */
using System.ComponentModel;

namespace SharedMagazzino
{
    public enum DocumentOwner
    {
        [Description("F")]
        C_INTSUPPLIER = 0, // Fornitori

        [Description("C")]
        C_INTCUSTOMER = 1, // Clienti

        [Description("W")]
        C_INTWAREHOUSE = 2, // Magazzino

        [Description("")]
        C_INTNOBODY = 3, // No Any Owner
    }
}
