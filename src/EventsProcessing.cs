/*
 * Runs world events once for each new value of the cosmos clock. Each change triggers a damage
 * check, and each clock value divisible by 1000 also drops a meteor. GenerateMeteor makes up to
 * 128 random picks of a system and entity, and tries up to 128 random points on each suitable
 * entity. A hit marks the entity's map and sets the headline. If the player is on that entity, it
 * also shows a message.
 */
using System;

namespace Startron
{
    class EventsProcessing
    {
        static long lastCosmosClock;
        static readonly Random random;

        static EventsProcessing()
        {
            random = new Random();
        }

        public static void Process()
        {
            // Tracking lastCosmosClock stops repeated calls at the same clock value from firing
            // events twice, and a clock of 0 fires nothing.
            if (GameState.cosmosClock > 0 && GameState.cosmosClock != lastCosmosClock)
            {
                GameUtil.CheckForDamage();

                if (GameState.cosmosClock % 1000 == 0)
                {
                    GenerateMeteor();
                }

                lastCosmosClock = GameState.cosmosClock;
            }
        }

        private static void GenerateMeteor()
        {
            // countImpact ends both loops after one hit, so at most one meteor lands per call.
            bool countImpact = false;

            for (int failsafe1 = 128; !countImpact && failsafe1 > 0; failsafe1--)
            {
                int si = random.Next(GameState.systemCount);

                System system = GameState.systems[si];

                if(system.entities.Length > 0)
                {
                    int ei = random.Next(system.entities.Length);

                    Entity entity = system.entities[ei];

                    // Null slots are skipped, and only entity types 1 through 4 can be hit.
                    if (entity != null && entity.type >= 1 && entity.type <= 4)
                    {
                        for (int failsafe2 = 128; !countImpact && failsafe2 > 0; failsafe2--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);

                            // y is picked from the top half of the map, and the cell height/2 rows
                            // below it is checked. A point qualifies when the top cell is nonzero
                            // and the lower cell is below 0xF0.
                            if (entity.map[x, y] > 0 && entity.map[x, y + entity.height / 2] < 0xF0)
                            {
                                if (GameState.inSystem == si && GameState.inEntity == ei)
                                {
                                    GameUtil.SetMessage(ProgramState.text.GetText("meteorLanded"));
                                }

                                GameState.headline = ProgramState.text.GetText("eventMeteor") + entity.name + ProgramState.text.GetText("eventIn") + system.name + ProgramState.text.GetText("eventSystem");

                                entity.map[x, y + entity.height / 2] = (byte)'/';

                                countImpact = true;
                            }
                        }
                    }
                }              
            }
        }
    }
}
