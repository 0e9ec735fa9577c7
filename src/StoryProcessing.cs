/*
 * Advances the story one step at a time through GameState.storyPoint. Each block checks one
 * point's condition, sends that point's transmission and increments the point. The blocks are
 * separate ifs in rising order, so one advance can be followed by the next point's check in the
 * same call. For example, reaching 4 lets the refinery search run at once. Conditions read
 * inventory counts, the current entity's map and powered flags.
 */
namespace Startron
{
    class StoryProcessing
    {
        public static void Process()
        {
            // This opening message needs cosmosClock to be exactly 10 with no transmissions yet.
            // It leaves storyPoint alone; point 0 advances only when perspective reaches 5.
            if (GameState.storyPoint == 0 && GameState.cosmosClock == 10 && GameState.transmissions.Count == 0)
            {
                GameUtil.SendTransmission(0, 0, 1, ProgramState.text.GetText("story1"));
            }

            if (GameState.storyPoint == 0 && GameState.perspective == 5)
            {
                GameUtil.SendTransmission(0, ProgramState.text.GetText("story2"));
                GameState.storyPoint++;
            }

            if (GameState.storyPoint == 1)
            {
                // Point 1 needs all these counts together: two of 133, one each of 128 and 129,
                // four of 136 and two of 141.
                if (InventoryUtil.GetAmount(GameState.inventory, 133) >= 2 &&
                    InventoryUtil.GetAmount(GameState.inventory, 128) >= 1 &&
                    InventoryUtil.GetAmount(GameState.inventory, 129) >= 1 &&
                    InventoryUtil.GetAmount(GameState.inventory, 136) >= 4 &&
                    InventoryUtil.GetAmount(GameState.inventory, 141) >= 2)
                {
                    GameUtil.SendTransmission(0, ProgramState.text.GetText("story3"));
                    GameState.storyPoint++;
                }
            }

            if (GameState.storyPoint == 2)
            {
                bool hasMine = false;
                bool hasMineOnDeposit = false;

                Startron.Entity entity = GameUtil.GetCurrentEntity();

                // With no current entity or no map, the point waits until a later call finds one.
                if (entity != null && entity.map != null)
                {
                    int height = entity.height / 2;

                    // Each map is stored as two layers of height/2 rows. A mine (105) is looked for
                    // in the lower layer, and the cell at the same position in the upper layer is
                    // checked for the deposit ranges 2–10 or 12–14.
                    for (int x = 0; x < entity.width; x++) { for (int y = 0; y < height; y++) { if (entity.map[x, y + height] == 105) { hasMine = true; byte t = entity.map[x, y]; if ((t >= 2 && t <= 10) || (t >= 12 && t <= 14)) { hasMineOnDeposit = true; } } } }

                    if (hasMine)
                    {
                        if (hasMineOnDeposit)
                        {
                            GameUtil.SendTransmission(0, ProgramState.text.GetText("story4"));
                            GameState.storyPoint++;
                        }
                        else if (GameState.GetLastTransmission() == null || !GameState.GetLastTransmission().text.Equals(ProgramState.text.GetText("story4N")))
                        {
                            // With a mine but none over a deposit, a hint is sent and storyPoint stays the
                            // same; it is not sent again while it is the last transmission.
                            GameUtil.SendTransmission(0, ProgramState.text.GetText("story4N"));
                        }
                    }
                }
            }

            if (GameState.storyPoint == 3 && GameState.poweredMineFlag == true)
            {
                GameUtil.SendTransmission(0, ProgramState.text.GetText("story5"));
                GameState.storyPoint++;
            }

            if (GameState.storyPoint == 4)
            {
                bool hasRefinery = false;

                Startron.Entity entity = GameUtil.GetCurrentEntity();

                if (entity != null && entity.map != null)
                {
                    int height = entity.height / 2;

                    // Only the lower layer, where buildings stand, is searched for tile 107.
                    for (int x = 0; x < entity.width; x++) { for (int y = 0; y < height; y++) { if (entity.map[x, y + height] == 107) { hasRefinery = true; } } }

                    // Any refinery tile advances the point; unlike the mine check, the upper-layer
                    // cell is not examined.
                    if (hasRefinery)
                    {
                        GameUtil.SendTransmission(0, ProgramState.text.GetText("story6"));
                        GameState.storyPoint++;
                    }
                }
            }

            if (GameState.storyPoint == 5 && GameState.poweredRefineryFlag == true)
            {
                GameUtil.SendTransmission(0, ProgramState.text.GetText("story7"));
                GameState.storyPoint++;
            }

            // Point 7 is the last one handled here; the next advance happens when leaving a pirate
            // port's station database.
            if (GameState.storyPoint == 6 && GameState.poweredYardFlag == true)
            {
                GameUtil.SendTransmission(0, ProgramState.text.GetText("story8"));
                GameState.storyPoint++;
            }
        }
    }
}
