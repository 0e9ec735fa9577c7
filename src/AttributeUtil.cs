/*
 * Treats a byte array as a fixed set of attribute ids, with 0 marking a free slot that Add fills
 * and Remove frees.
 */
using System.Data.SqlTypes;

namespace Startron
{
    class AttributeUtil
    {
        public static void Add(byte[] attributes, byte attributeId)
        {
            for (int a = 0; a < attributes.Length; a++)
            {
                if (attributes[a] == 0)
                {
                    attributes[a] = attributeId;
                    // Only the first free slot is filled; with none free the id is dropped, and an
                    // id already present is added again.
                    break;
                }
            }
        }

        public static bool Contains(byte[] attributes, byte attributeId)
        {
            for (int a = 0; a < attributes.Length; a++)
            {
                if (attributes[a] == attributeId)
                {
                    return true;
                }
            }
            return false;
        }

        public static void Remove(byte[] attributes, byte attributeId)
        {
            for (int a = 0; a < attributes.Length; a++)
            {
                if (attributes[a] == attributeId)
                {
                    // Every matching slot is cleared, so duplicates all go.
                    attributes[a] = 0;
                }
            }
        }
    }
}
