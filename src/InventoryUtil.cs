namespace Startron
{
    /// <summary>
    /// An inventory is a table of slots: [slot, 0] the item id (0 for an empty slot) and
    /// [slot, 1] how many of it.
    /// </summary>
    class InventoryUtil
    {
        public static int GetAmount(short[,] inventory, byte id)
        {
            int amount = 0;
            for (int i = 0; i < inventory.GetLength(0); i++)
            {
                if (inventory[i, 0] == id) { amount += inventory[i, 1]; }
            }
            return amount;
        }

        public static bool Contains(short[,] inventory, byte id)
        {
            return GetAmount(inventory, id) > 0;
        }

        public static bool Give(short[,] inventory, byte id)
        {
            return Give(inventory, id, 1);
        }

        /// <summary>
        /// Adds to the slot that holds the item, or else to the first empty slot. Returns false,
        /// adding nothing, when no slot is free.
        /// </summary>
        public static bool Give(short[,] inventory, byte id, short amount)
        {
            int slot = -1;
            for (int i = inventory.GetLength(0) - 1; i >= 0; i--)
            {
                if (inventory[i, 0] == id) { slot = i; break; }
                if (inventory[i, 0] == 0) { slot = i; }
            }
            if (slot == -1) { return false; }
            inventory[slot, 0] = id;
            inventory[slot, 1] += amount;
            return true;
        }

        public static bool Take(short[,] inventory, byte id)
        {
            return Take(inventory, id, 1);
        }

        /// <summary>
        /// Removes the amount, emptying the slots it clears. Returns false, taking nothing, when
        /// there is not that much.
        /// </summary>
        public static bool Take(short[,] inventory, byte id, short amount)
        {
            if (GetAmount(inventory, id) < amount) { return false; }
            for (int i = 0; i < inventory.GetLength(0) && amount > 0; i++)
            {
                if (inventory[i, 0] != id) { continue; }
                short taken = global::System.Math.Min(amount, inventory[i, 1]);
                inventory[i, 1] -= taken;
                amount -= taken;
                if (inventory[i, 1] == 0) { inventory[i, 0] = 0; }
            }
            return true;
        }
    }
}
