/*
 * Assigns fixed signed 32-bit codes to memory operations: size, sector size, a settable
 * write-protect flag, and read and write calls in plain, _2, _4, _8, _16 and _32 variants.
 */
namespace SOLLALIO.StdInterfaces.Memory {

    using System;

    internal enum eMemoryFunctionCodes : int
    {
        eMemoryFC_get_Size = 1341378468,
        eMemoryFC_get_SectorSize = -760098571,
        eMemoryFC_get_WriteProtect = 1784173557,
        eMemoryFC_set_WriteProtect = 1784661553,
        /// <summary>
        /// The suffixed variants aren't spaced by a fixed step, so a variant's code can't be
        /// derived from its suffix number; each must be named explicitly.
        /// </summary>
        eMemoryFC_write = 1973027817,
        eMemoryFC_write_2 = -1385606031,
        eMemoryFC_write_4 = 2102792211,
        eMemoryFC_write_8 = -579036977,
        eMemoryFC_write_16 = -1983198964,
        eMemoryFC_write_32 = 384294870,
        eMemoryFC_read = 431746803,
        eMemoryFC_read_2 = -769349294,
        eMemoryFC_read_4 = -769218222,
        eMemoryFC_read_8 = -770004654,
        eMemoryFC_read_16 = 1887969638,
        eMemoryFC_read_32 = -437498118
    }

}
