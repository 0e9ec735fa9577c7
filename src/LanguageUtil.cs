using System;

namespace Startron
{
    /// <summary>
    /// Makes the names of the generated cosmos, and the names of the crew.
    /// </summary>
    class LanguageUtil
    {
        private static readonly Random random = new Random();

        private static readonly string[] SPECIES = { "", "catto", "beeboop", "vectron", "lintorian", "grogA", "grogB", "doggo" };
        private static readonly string[] RANKS = { "commander", "lieutenantCommander", "lieutenant", "crewman", "ensign", "pirateLord", "pirate", "unknown" };
        private static readonly string[] ROLES = { "passenger", "engineer", "doctor", "waster" };
        private static readonly string[] STATION_NAMES = { "nameStation", "namePlatform", "nameOutpost", "nameBase", "nameArray", "nameConstruct" };

        public static string GenerateMaterialName()
        {
            return ProgramState.text.GetText("materialName" + random.Next(1, 5)) + " " + (char)('A' + random.Next(26)) + random.Next(10, 100);
        }

        /// <summary>
        /// A name in the alien tongue of a civilisation: two or three syllables.
        /// </summary>
        public static string GeneratePlanetName()
        {
            string name = Constant.PREFIXES[random.Next(Constant.PREFIXES.Length)];
            int syllables = random.Next(1, 3);
            for (int i = 0; i < syllables; i++) { name += Constant.SUFFIXES[random.Next(Constant.SUFFIXES.Length)]; }
            return name;
        }

        public static string GenerateStationName(System system)
        {
            return system.name + " " + ProgramState.text.GetText(STATION_NAMES[random.Next(STATION_NAMES.Length)]);
        }

        public static string GenerateUnknownName()
        {
            return ProgramState.text.GetText("unknownEntity");
        }

        public static string GenerateVesselName()
        {
            return GeneratePlanetName() + " " + (char)('A' + random.Next(26)) + "-" + random.Next(100, 1000);
        }

        /// <summary>
        /// A crew member's title from the species (0 for an empty berth) and the rank value,
        /// whose quarter is the rank and whose remainder is the role on board.
        /// </summary>
        public static string GetCrewName(byte species, byte rank)
        {
            if (species == 0 || species >= SPECIES.Length) { return ""; }
            return ProgramState.text.GetText(RANKS[(rank / 4) % RANKS.Length]) + ProgramState.text.GetText(SPECIES[species]) + ProgramState.text.GetText(ROLES[rank % 4]);
        }
    }
}
