namespace Startron
{
    /// <summary>
    /// The keys of a body's surface (the viewscreen at location 2).
    /// </summary>
    class BodyProcessing
    {
        /// <summary>
        /// When mineTick and energyFunnelFired last counted down; both count in 100 ms steps.
        /// </summary>
        private static long lastTick;

        public static void Process(Input input, Beeper beeper)
        {
            Entity entity = GameUtil.GetCurrentEntity();
            if (entity == null || entity.map == null)
            {
                return;
            }
            SetLevels(entity);

            long millis = ProgramUtil.GetMillis();
            if (millis >= lastTick + 100)
            {
                lastTick = millis;
                if (GameState.energyFunnelFired > 0)
                {
                    GameState.energyFunnelFired--;
                }
                if (GameState.mineTick > 0)
                {
                    GameState.mineTick--;
                    // The cursor cannot move while mining, so the deposit is still the one under it.
                    if (GameState.mineTick == 0)
                    {
                        GiveResource(GameState.levelGround);
                    }
                }
            }

            if (!GameState.captainsLogOpen && !ProgramState.keyLock)
            {
                switch (GameState.userInterface)
                {
                    case 1:
                        ProcessTerraformer(input, beeper, entity);
                        break;
                    case 2:
                        ProcessEnergyFunnel(input, beeper, entity);
                        break;
                    default:
                        ProcessSurface(input, beeper, entity);
                        break;
                }
            }
            SetLevels(entity);
            // The body keeps the cursor, so a save made here brings the player back to it.
            entity.lastPlayerX = GameState.bodyPosX;
            entity.lastPlayerY = GameState.bodyPosY;
        }

        /// <summary>
        /// The map column under the cursor, the same as the cargo bay's beam point: the cursor
        /// counts from the middle of the map, and on moons and planets flipSide shows the map's
        /// other half.
        /// </summary>
        private static int GetMapX(Entity entity)
        {
            return GameState.bodyPosX + entity.width / 2 + (GameState.flipSide && (entity.type == 2 || entity.type == 3) ? entity.width / 2 : 0);
        }

        /// <summary>
        /// The ground row under the cursor; the air row is height / 2 further down.
        /// </summary>
        private static int GetMapY(Entity entity)
        {
            return GameState.bodyPosY + entity.height / 4;
        }

        private static bool OnMap(Entity entity, int x, int y)
        {
            return x >= 0 && x < entity.width && y >= 0 && y < entity.height / 2;
        }

        /// <summary>
        /// What lies under the cursor, on the ground and above it; 0 for both off the map.
        /// </summary>
        private static void SetLevels(Entity entity)
        {
            int x = GetMapX(entity);
            int y = GetMapY(entity);
            if (OnMap(entity, x, y))
            {
                GameState.levelGround = entity.map[x, y];
                GameState.levelAir = entity.map[x, y + entity.height / 2];
            }
            else
            {
                GameState.levelGround = 0;
                GameState.levelAir = 0;
            }
        }

        /// <summary>
        /// Building is allowed on rocks, moons, planets and gas giants, but not on Cattus Prime
        /// (system 0, entity 0) or in the three special systems, as BodyRendering offers it.
        /// </summary>
        private static bool IsBuildable(Entity entity)
        {
            return entity.type >= 1 && entity.type <= 4 && (GameState.inSystem != 0 || GameState.inEntity != 0) && !IsSpecialSystem();
        }

        private static bool IsSpecialSystem()
        {
            return GameState.inSystem == GameState.lintorianSystem || GameState.inSystem == GameState.beeboopSystem || GameState.inSystem == GameState.grogSystem;
        }

        /// <summary>
        /// The empty air of the body: the oxorine atmosphere on planets, space elsewhere.
        /// </summary>
        private static byte GetEmptyAir(Entity entity)
        {
            return entity.type == 3 ? (byte)15 : (byte)0;
        }

        /// <summary>
        /// Puts one of the resource into the cargo, or warns that the cargo is full.
        /// </summary>
        private static void GiveResource(byte resource)
        {
            if (InventoryUtil.Give(GameState.inventory, resource))
            {
                GameUtil.SetMessage(ProgramState.text.GetText("received") + ProgramState.text.GetResourceName(resource));
            }
            else
            {
                GameUtil.SetWarning(ProgramState.text.GetText("fullInventory"));
            }
        }

        /// <summary>
        /// The default command list: moving, flipping, the build menu and the surface's actions.
        /// </summary>
        private static void ProcessSurface(Input input, Beeper beeper, Entity entity)
        {
            int x = GetMapX(entity);
            int y = GetMapY(entity);
            // Moons and planets show one half of the map at a time, left of the middle.
            int maxX = entity.type == 2 || entity.type == 3 ? -1 : entity.width / 2 - 1;
            bool buildable = IsBuildable(entity);
            bool colony = (GameState.inSystem != 0 || GameState.inEntity != 0) && !IsSpecialSystem();

            // The ship holds still while its laser mines.
            if (GameState.mineTick == 0 && (input.upKey || input.downKey || input.leftKey || input.rightKey))
            {
                if (input.upKey)
                {
                    GameState.shipDirection = 0;
                    GameState.bodyPosY = global::System.Math.Max(GameState.bodyPosY - 1, -entity.height / 4);
                }
                else if (input.rightKey)
                {
                    GameState.shipDirection = 1;
                    GameState.bodyPosX = global::System.Math.Min(GameState.bodyPosX + 1, maxX);
                }
                else if (input.downKey)
                {
                    GameState.shipDirection = 2;
                    GameState.bodyPosY = global::System.Math.Min(GameState.bodyPosY + 1, entity.height / 4 - 1);
                }
                else
                {
                    GameState.shipDirection = 3;
                    GameState.bodyPosX = global::System.Math.Max(GameState.bodyPosX - 1, -entity.width / 2);
                }
            }
            else if (input.iKey)
            {
                if (GameState.levelAir == 215)
                {
                    beeper.BeepAcknowledge();
                    GameState.userInterface = 1;
                }
                else if (GameState.levelAir == 216 || GameState.levelAir == 217)
                {
                    beeper.BeepAcknowledge();
                    GameState.userInterface = 2;
                    GameState.energyFunnelZoomedIn = false;
                    GameState.energyFunnelAimSystem = GameState.inSystem;
                    GameState.energyFunnelAimEntity = 0;
                }
            }
            else if (input.fKey)
            {
                if ((entity.type == 2 || entity.type == 3) && GameState.mineTick == 0)
                {
                    beeper.BeepAcknowledge();
                    GameState.flipSide = !GameState.flipSide;
                }
            }
            else if (input.uKey)
            {
                if (buildable)
                {
                    beeper.BeepAcknowledge();
                    GameState.buildMenuOpen = !GameState.buildMenuOpen;
                }
            }
            else if (GameState.buildMenuOpen && buildable && input.minusKey)
            {
                GameState.buildChoice = (GameState.buildChoice + Constant.BUILD_MENU.Length - 1) % Constant.BUILD_MENU.Length;
            }
            else if (GameState.buildMenuOpen && buildable && input.plusKey)
            {
                GameState.buildChoice = (GameState.buildChoice + 1) % Constant.BUILD_MENU.Length;
            }
            else if (GameState.buildMenuOpen && buildable && (input.spaceKey || input.enterKey))
            {
                Build(beeper, entity, x, y);
            }
            else if (input.spaceKey)
            {
                if (GameState.levelGround == 126)
                {
                    Refuel(beeper);
                }
                else if (buildable)
                {
                    BeamUp(beeper, entity, x, y);
                }
            }
            else if (input.tKey)
            {
                if (colony)
                {
                    Deconstruct(beeper, entity, x, y);
                }
            }
            else if (input.lKey)
            {
                if (colony && entity.type != 7)
                {
                    CollectAll(beeper, entity);
                }
            }
            else if (input.nKey)
            {
                if (colony && GameState.mineTick == 0 && TileUtil.TileIsMinable(GameState.levelGround))
                {
                    beeper.BeepAcknowledge();
                    GameState.mineTick = 40;
                    // Without the telepopper the crew carries the resource over by hand.
                    if (AttributeUtil.Contains(GameState.damages, 4))
                    {
                        GameState.mineTick *= 2;
                        GameUtil.SetMessage(ProgramState.text.GetText("telepopperMiningDoubled"));
                    }
                }
            }
            else if (input.kKey)
            {
                if (GameState.levelGround == 104)
                {
                    beeper.BeepAcknowledge();
                    GameState.room = 5;
                    GameUtil.Transition(GameState.location, 5);
                }
            }
            else if (input.oKey)
            {
                if (GameState.mineTick == 0)
                {
                    beeper.BeepAcknowledge();
                    entity.lastPlayerX = GameState.bodyPosX;
                    entity.lastPlayerY = GameState.bodyPosY;
                    GameState.userInterface = 0;
                    GameState.buildMenuOpen = false;
                    GameUtil.Transition(1, 0);
                }
            }
        }

        /// <summary>
        /// Builds the chosen template at the cursor. Roads, monorails, conduits, conveyors and
        /// controllers are laid in the ground; buildings stand in the air above it.
        /// </summary>
        private static void Build(Beeper beeper, Entity entity, int x, int y)
        {
            BuildTemplate template = Constant.BUILD_MENU[GameState.buildChoice];
            if (!OnMap(entity, x, y) || entity.map[x, y] == 0)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("buildWarningInvalid"));
                return;
            }
            // What is laid in the ground can go under a resource lying there; a building cannot.
            byte air = entity.map[x, y + entity.height / 2];
            if ((air != 0 && air != 15 && air != 17 && !(TileUtil.IsGroundStructure(template.tile) && TileUtil.IsResource(air))) || TileUtil.IsGroundStructure(entity.map[x, y]))
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("buildWarningNotClear"));
                return;
            }
            if (!GameState.buildUnlimited)
            {
                for (int i = 0; i < template.resources.GetLength(0); i++)
                {
                    if (InventoryUtil.GetAmount(GameState.inventory, template.resources[i, 0]) < template.resources[i, 1])
                    {
                        beeper.BeepError();
                        GameUtil.SetWarning(ProgramState.text.GetText("buildWarningInsufficient"));
                        return;
                    }
                }
                for (int i = 0; i < template.resources.GetLength(0); i++)
                {
                    InventoryUtil.Take(GameState.inventory, template.resources[i, 0], template.resources[i, 1]);
                }
            }
            beeper.BeepAcknowledge();
            if (TileUtil.IsGroundStructure(template.tile))
            {
                entity.map[x, y] = template.tile;
            }
            else
            {
                entity.map[x, y + entity.height / 2] = template.tile;
            }
            TileUtil.ClearSupply(entity, x, y);
            GameState.supplyTicks = 8;
            GameUtil.SetMessage(ProgramState.text.GetTileName(template.tile) + ProgramState.text.GetText("built"));
        }

        /// <summary>
        /// Takes down what was built at the cursor, the building above the ground first, and gives
        /// its resources back. An occupied dwelling gives back a dwelling's. On a space station
        /// management only warns.
        /// </summary>
        private static void Deconstruct(Beeper beeper, Entity entity, int x, int y)
        {
            if (entity.type == 7)
            {
                beeper.BeepError();
                GameUtil.SendTransmission(26, GameState.inSystem, GameState.inEntity, ProgramState.text.GetText("spaceStationDamage"));
                return;
            }
            if (!OnMap(entity, x, y))
            {
                return;
            }
            byte air = entity.map[x, y + entity.height / 2];
            BuildTemplate template = GetTemplate(air == 121 ? (byte)103 : air);
            if (template != null && !TileUtil.IsGroundStructure(air))
            {
                entity.map[x, y + entity.height / 2] = GetEmptyAir(entity);
            }
            else
            {
                // Roads, monorails and conduits carrying workers or power are built as bare ones.
                byte ground = entity.map[x, y];
                template = !TileUtil.IsGroundStructure(ground) ? null : GetTemplate(ground >= 192 && ground <= 195 ? (byte)192 : ground >= 184 && ground <= 191 ? (byte)184 : ground >= 196 && ground <= 203 ? (byte)196 : ground);
                if (template == null)
                {
                    return;
                }
                // What lay under it is gone: soil on planets, rock elsewhere.
                entity.map[x, y] = entity.type == 3 ? (byte)99 : (byte)98;
            }
            beeper.BeepAcknowledge();
            if (!GameState.buildUnlimited)
            {
                for (int i = 0; i < template.resources.GetLength(0); i++)
                {
                    InventoryUtil.Give(GameState.inventory, template.resources[i, 0], template.resources[i, 1]);
                }
            }
            TileUtil.ClearSupply(entity, x, y);
            GameState.supplyTicks = 8;
        }

        private static BuildTemplate GetTemplate(byte tile)
        {
            foreach (BuildTemplate template in Constant.BUILD_MENU)
            {
                if (template.tile == tile)
                {
                    return template;
                }
            }
            return null;
        }

        /// <summary>
        /// Beams what lies above the ground at the cursor into the cargo: a collectible goes to the
        /// ready room's shelf.
        /// </summary>
        private static void BeamUp(Beeper beeper, Entity entity, int x, int y)
        {
            byte air = GameState.levelAir;
            if (air >= 240 && air <= 253)
            {
                beeper.BeepAcknowledge();
                AttributeUtil.Add(GameState.collectibles, air);
                entity.map[x, y + entity.height / 2] = GetEmptyAir(entity);
                GameUtil.SetMessage(ProgramState.text.GetText("collectedCollectible") + ProgramState.text.GetTileName(air));
                GameState.headline = ProgramState.text.GetText("eventCollectible") + entity.name;
            }
            else if (TileUtil.IsResource(air))
            {
                if (AttributeUtil.Contains(GameState.damages, 4))
                {
                    beeper.BeepError();
                    GameUtil.SetWarning(ProgramState.text.GetText("damagedTelepopper"));
                }
                else if (InventoryUtil.Give(GameState.inventory, air))
                {
                    beeper.BeepAcknowledge();
                    entity.map[x, y + entity.height / 2] = GetEmptyAir(entity);
                    GameUtil.SetMessage(ProgramState.text.GetText("received") + ProgramState.text.GetResourceName(air));
                }
                else
                {
                    beeper.BeepError();
                    GameUtil.SetWarning(ProgramState.text.GetText("fullInventory"));
                }
            }
        }

        /// <summary>
        /// A fuel pump sells one petroop for 100 chits, the rate engineering converts fuel at.
        /// </summary>
        private static void Refuel(Beeper beeper)
        {
            if (GameState.petroop >= GameState.maxPetroop)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("fuelPumpFull"));
            }
            else if (GameState.chits < 100)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("fuelPumpWarning"));
            }
            else
            {
                beeper.BeepAcknowledge();
                GameState.chits -= 100;
                GameState.petroop++;
                GameUtil.SetMessage(ProgramState.text.GetText("fuelPumpSuccess"));
            }
        }

        /// <summary>
        /// Moves what the body's storage yards hold into the cargo, as far as it fits.
        /// </summary>
        private static void CollectAll(Beeper beeper, Entity entity)
        {
            bool yard = false;
            for (int x = 0; x < entity.width && !yard; x++)
            {
                for (int y = entity.height / 2; y < entity.height && !yard; y++)
                {
                    yard = entity.map[x, y] == 109;
                }
            }
            if (!yard)
            {
                beeper.BeepError();
                GameUtil.SetWarning(ProgramState.text.GetText("noYard"));
                return;
            }
            beeper.BeepAcknowledge();
            for (int i = 0; i < entity.storage.GetLength(0); i++)
            {
                if (entity.storage[i, 0] != 0 && entity.storage[i, 1] > 0)
                {
                    if (!InventoryUtil.Give(GameState.inventory, (byte)entity.storage[i, 0], entity.storage[i, 1]))
                    {
                        GameUtil.SetWarning(ProgramState.text.GetText("fullInventory"));
                        return;
                    }
                    entity.storage[i, 0] = 0;
                    entity.storage[i, 1] = 0;
                }
            }
            GameUtil.SetMessage(ProgramState.text.GetText("collected"));
        }

        /// <summary>
        /// The terraformer's panel: the soil colour of a planet, and trees or grass grown on all
        /// its soil.
        /// </summary>
        private static void ProcessTerraformer(Input input, Beeper beeper, Entity entity)
        {
            if (input.leftKey && entity.type == 3 && entity.subType > 0 && entity.subType <= 3)
            {
                beeper.BeepAcknowledge();
                entity.subType--;
            }
            else if (input.rightKey && entity.type == 3 && entity.subType < 3)
            {
                beeper.BeepAcknowledge();
                entity.subType++;
            }
            else if (input.tKey || input.gKey)
            {
                beeper.BeepAcknowledge();
                for (int x = 0; x < entity.width; x++)
                {
                    for (int y = 0; y < entity.height / 2; y++)
                    {
                        if (entity.map[x, y] == 99)
                        {
                            entity.map[x, y] = input.tKey ? (byte)101 : (byte)100;
                        }
                    }
                }
            }
            else if (input.lKey)
            {
                beeper.BeepAcknowledge();
                GameState.userInterface = 0;
            }
        }

        /// <summary>
        /// The energy funnel's panel: charging it from the local star, aiming it over the cosmos
        /// map and into a system, and purging it at a body, which destroys the body.
        /// </summary>
        private static void ProcessEnergyFunnel(Input input, Beeper beeper, Entity entity)
        {
            int x = GetMapX(entity);
            int y = GetMapY(entity);
            System aimSystem = GameState.systems[GameState.energyFunnelAimSystem];
            if (input.lKey)
            {
                beeper.BeepAcknowledge();
                GameState.userInterface = 0;
            }
            else if (GameState.levelAir == 216)
            {
                if (input.fKey && GameUtil.SystemHasSun(GameUtil.GetCurrentSystem()))
                {
                    beeper.BeepAcknowledge();
                    entity.map[x, y + entity.height / 2] = 217;
                }
            }
            else if (!GameState.energyFunnelZoomedIn)
            {
                int next = -1;
                if (input.upKey)
                {
                    next = aimSystem.n;
                }
                else if (input.rightKey)
                {
                    next = aimSystem.e;
                }
                else if (input.downKey)
                {
                    next = aimSystem.s;
                }
                else if (input.leftKey)
                {
                    next = aimSystem.w;
                }
                else if (input.iKey)
                {
                    beeper.BeepAcknowledge();
                    GameState.energyFunnelZoomedIn = true;
                }
                if (next > -1)
                {
                    beeper.BeepAcknowledge();
                    GameState.energyFunnelAimSystem = next;
                    GameState.energyFunnelAimEntity = 0;
                }
            }
            else if (input.oKey)
            {
                beeper.BeepAcknowledge();
                GameState.energyFunnelZoomedIn = false;
            }
            else if ((input.upKey || input.downKey) && aimSystem.entities.Length > 0)
            {
                beeper.BeepAcknowledge();
                GameState.energyFunnelAimEntity = (GameState.energyFunnelAimEntity + (input.upKey ? aimSystem.entities.Length - 1 : 1)) % aimSystem.entities.Length;
            }
            else if (input.pKey && aimSystem.entities.Length > 0 && aimSystem.entities[GameState.energyFunnelAimEntity] != null)
            {
                if (GameState.energyFunnelAimSystem == GameState.inSystem && GameState.energyFunnelAimEntity == GameState.inEntity)
                {
                    beeper.BeepError();
                    GameUtil.SetWarning(ProgramState.text.GetText("energyFunnelSelf"));
                }
                else
                {
                    Purge(beeper, entity, aimSystem, x, y);
                }
            }
        }

        /// <summary>
        /// Fires the charged funnel: the aimed body is gone for good (its slot stays null), the
        /// funnel is spent, and the beam is drawn from the funnel to the screen's left edge.
        /// </summary>
        private static void Purge(Beeper beeper, Entity entity, System aimSystem, int x, int y)
        {
            beeper.BeepAcknowledge();
            int aimSystemIndex = GameState.energyFunnelAimSystem;
            int aimEntityIndex = GameState.energyFunnelAimEntity;
            Entity target = aimSystem.entities[aimEntityIndex];
            aimSystem.entities[aimEntityIndex] = null;
            if (aimSystemIndex == GameState.inSystem && aimEntityIndex == GameState.targetEntity)
            {
                GameState.targetEntity = -1;
            }
            entity.map[x, y + entity.height / 2] = 216;
            GameState.energyFunnelFired = 16;
            GameState.energyFunnelFiredPosX = GameState.bodyPosX;
            GameState.energyFunnelFiredPosY = GameState.bodyPosY;
            GameState.energyFunnelDrawToX = GameState.bodyPosX - GameState.camPosX + ProgramState.midScreenX;

            string text = null;
            if (aimSystemIndex == 0 && aimEntityIndex == 0)
            {
                text = "cattusPrimeDestroyed";
            }
            else if (aimSystemIndex == GameState.lintorianSystem && target.hasCivilisation)
            {
                text = "lintoriansDestroyed";
            }
            else if (aimSystemIndex == GameState.beeboopSystem && target.hasCivilisation)
            {
                text = "beeboopsDestroyed";
            }
            else if (aimSystemIndex == GameState.grogSystem && target.name == "Grog α")
            {
                text = "grogADestroyed";
            }
            else if (aimSystemIndex == GameState.grogSystem && target.name == "Grog ß")
            {
                text = "grogBDestroyed";
            }
            if (text != null)
            {
                GameUtil.SendTransmission(0, aimSystemIndex, aimEntityIndex, ProgramState.text.GetText(text));
            }
        }
    }
}
