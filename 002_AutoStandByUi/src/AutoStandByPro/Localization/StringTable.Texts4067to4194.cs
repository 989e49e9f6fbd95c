/*
 * Returns the table's texts for identifiers 4067 to 4194, one static method per identifier. Each
 * method reads the shared Cache at its own identifier and calls LoadString only when that slot is
 * null. Every LoadString call passes the identifier again, then a start offset and a length. The
 * offsets run back to back: each start equals the previous start plus the previous length, from
 * 135186 up to 138759 + 57 = 138816, so these 128 entries cover 3630 consecutive positions.
 * Whether a later call skips LoadString depends on the slot becoming non-null.
 */
namespace Localization
{
    internal partial class StringTable
    {
        // Methods
        public static string GetCachedString4067()
        {
            // When Cache[4067] already holds a string, that string is returned and LoadString is
            // not called; otherwise the text is read from offset 135186 with length 45, the first
            // range of this group.
            return Cache[4067] ?? LoadString(4067, 135186, 45);
        }

        /// <summary>
        /// Offset 135231 is 135186 + 45, the end of the 4067 range; changing that 45 without moving
        /// this start would make the two ranges overlap or leave a gap between them.
        /// </summary>
        public static string GetCachedString4068()
        {
            return Cache[4068] ?? LoadString(4068, 135231, 43);
        }

        public static string GetCachedString4069()
        {
            return Cache[4069] ?? LoadString(4069, 135274, 24);
        }

        /// <summary>
        /// The identifier appears twice, as the Cache index and as LoadString's first argument, and
        /// every method here keeps both equal to its own number (4070 in this one); if they
        /// differed, the lookup and the load would refer to different entries.
        /// </summary>
        public static string GetCachedString4070()
        {
            return Cache[4070] ?? LoadString(4070, 135298, 31);
        }

        public static string GetCachedString4071()
        {
            return Cache[4071] ?? LoadString(4071, 135329, 42);
        }

        public static string GetCachedString4072()
        {
            return Cache[4072] ?? LoadString(4072, 135371, 38);
        }

        public static string GetCachedString4073()
        {
            return Cache[4073] ?? LoadString(4073, 135409, 27);
        }

        public static string GetCachedString4074()
        {
            return Cache[4074] ?? LoadString(4074, 135436, 23);
        }

        /// <summary>
        /// A length of 52 takes this range from 135459 to 135511, which is exactly where 4076
        /// starts.
        /// </summary>
        public static string GetCachedString4075()
        {
            return Cache[4075] ?? LoadString(4075, 135459, 52);
        }

        public static string GetCachedString4076()
        {
            return Cache[4076] ?? LoadString(4076, 135511, 48);
        }

        public static string GetCachedString4077()
        {
            return Cache[4077] ?? LoadString(4077, 135559, 23);
        }

        public static string GetCachedString4078()
        {
            return Cache[4078] ?? LoadString(4078, 135582, 27);
        }

        public static string GetCachedString4079()
        {
            return Cache[4079] ?? LoadString(4079, 135609, 43);
        }

        public static string GetCachedString4080()
        {
            return Cache[4080] ?? LoadString(4080, 135652, 40);
        }

        public static string GetCachedString4081()
        {
            return Cache[4081] ?? LoadString(4081, 135692, 24);
        }

        public static string GetCachedString4082()
        {
            return Cache[4082] ?? LoadString(4082, 135716, 15);
        }

        public static string GetCachedString4083()
        {
            return Cache[4083] ?? LoadString(4083, 135731, 18);
        }

        /// <summary>
        /// From here the lengths drop to short values such as 10, 12 and 9, but the start still
        /// advances by exactly the previous length: 135749 + 10 = 135759 for 4085.
        /// </summary>
        public static string GetCachedString4084()
        {
            return Cache[4084] ?? LoadString(4084, 135749, 10);
        }

        public static string GetCachedString4085()
        {
            return Cache[4085] ?? LoadString(4085, 135759, 12);
        }

        public static string GetCachedString4086()
        {
            return Cache[4086] ?? LoadString(4086, 135771, 9);
        }

        public static string GetCachedString4087()
        {
            return Cache[4087] ?? LoadString(4087, 135780, 9);
        }

        public static string GetCachedString4088()
        {
            return Cache[4088] ?? LoadString(4088, 135789, 11);
        }

        public static string GetCachedString4089()
        {
            return Cache[4089] ?? LoadString(4089, 135800, 9);
        }

        /// <summary>
        /// Length 4 is the smallest among 4067 to 4129; the next start, 135813, is 135809 + 4.
        /// </summary>
        public static string GetCachedString4090()
        {
            return Cache[4090] ?? LoadString(4090, 135809, 4);
        }

        public static string GetCachedString4091()
        {
            return Cache[4091] ?? LoadString(4091, 135813, 11);
        }

        public static string GetCachedString4092()
        {
            return Cache[4092] ?? LoadString(4092, 135824, 18);
        }

        public static string GetCachedString4093()
        {
            return Cache[4093] ?? LoadString(4093, 135842, 17);
        }

        public static string GetCachedString4094()
        {
            return Cache[4094] ?? LoadString(4094, 135859, 40);
        }

        public static string GetCachedString4095()
        {
            return Cache[4095] ?? LoadString(4095, 135899, 20);
        }

        /// <summary>
        /// Ties with 4075 at 52, running from 135919 to 135971, the start of 4097.
        /// </summary>
        public static string GetCachedString4096()
        {
            return Cache[4096] ?? LoadString(4096, 135919, 52);
        }

        public static string GetCachedString4097()
        {
            return Cache[4097] ?? LoadString(4097, 135971, 38);
        }

        /// <summary>
        /// Starts at 136009, which is 135971 + 38 from 4097; with length 51 it ends at 136060,
        /// where 4099 begins.
        /// </summary>
        public static string GetCachedString4098()
        {
            return Cache[4098] ?? LoadString(4098, 136009, 51);
        }

        public static string GetCachedString4099()
        {
            return Cache[4099] ?? LoadString(4099, 136060, 34);
        }

        public static string GetCachedString4100()
        {
            return Cache[4100] ?? LoadString(4100, 136094, 30);
        }

        public static string GetCachedString4101()
        {
            return Cache[4101] ?? LoadString(4101, 136124, 48);
        }

        public static string GetCachedString4102()
        {
            return Cache[4102] ?? LoadString(4102, 136172, 39);
        }

        public static string GetCachedString4103()
        {
            return Cache[4103] ?? LoadString(4103, 136211, 30);
        }

        public static string GetCachedString4104()
        {
            return Cache[4104] ?? LoadString(4104, 136241, 34);
        }

        /// <summary>
        /// At 124 this range is the second longest in the group, after the 226 of 4172; it runs
        /// from 136275 to 136399, which is why 4106 starts at 136399.
        /// </summary>
        public static string GetCachedString4105()
        {
            return Cache[4105] ?? LoadString(4105, 136275, 124);
        }

        public static string GetCachedString4106()
        {
            return Cache[4106] ?? LoadString(4106, 136399, 20);
        }

        public static string GetCachedString4107()
        {
            return Cache[4107] ?? LoadString(4107, 136419, 54);
        }

        public static string GetCachedString4108()
        {
            return Cache[4108] ?? LoadString(4108, 136473, 30);
        }

        /// <summary>
        /// A length of 63 carries the range from 136503 to 136566, the start of 4110.
        /// </summary>
        public static string GetCachedString4109()
        {
            return Cache[4109] ?? LoadString(4109, 136503, 63);
        }

        public static string GetCachedString4110()
        {
            return Cache[4110] ?? LoadString(4110, 136566, 58);
        }

        public static string GetCachedString4111()
        {
            return Cache[4111] ?? LoadString(4111, 136624, 45);
        }

        public static string GetCachedString4112()
        {
            return Cache[4112] ?? LoadString(4112, 136669, 30);
        }

        /// <summary>
        /// Length 64 takes this range from 136699 to 136763, where 4114 begins.
        /// </summary>
        public static string GetCachedString4113()
        {
            return Cache[4113] ?? LoadString(4113, 136699, 64);
        }

        public static string GetCachedString4114()
        {
            return Cache[4114] ?? LoadString(4114, 136763, 38);
        }

        public static string GetCachedString4115()
        {
            return Cache[4115] ?? LoadString(4115, 136801, 17);
        }

        public static string GetCachedString4116()
        {
            return Cache[4116] ?? LoadString(4116, 136818, 14);
        }

        public static string GetCachedString4117()
        {
            return Cache[4117] ?? LoadString(4117, 136832, 13);
        }

        public static string GetCachedString4118()
        {
            return Cache[4118] ?? LoadString(4118, 136845, 14);
        }

        public static string GetCachedString4119()
        {
            return Cache[4119] ?? LoadString(4119, 136859, 11);
        }

        public static string GetCachedString4120()
        {
            return Cache[4120] ?? LoadString(4120, 136870, 21);
        }

        /// <summary>
        /// A length of 70 pushes the following start from 136891 to 136961.
        /// </summary>
        public static string GetCachedString4121()
        {
            return Cache[4121] ?? LoadString(4121, 136891, 70);
        }

        public static string GetCachedString4122()
        {
            return Cache[4122] ?? LoadString(4122, 136961, 20);
        }

        public static string GetCachedString4123()
        {
            return Cache[4123] ?? LoadString(4123, 136981, 17);
        }

        public static string GetCachedString4124()
        {
            return Cache[4124] ?? LoadString(4124, 136998, 7);
        }

        /// <summary>
        /// Starts at 137005, which is 136998 + 7 from 4124, and spans 61 to end at 137066.
        /// </summary>
        public static string GetCachedString4125()
        {
            return Cache[4125] ?? LoadString(4125, 137005, 61);
        }

        public static string GetCachedString4126()
        {
            return Cache[4126] ?? LoadString(4126, 137066, 54);
        }

        public static string GetCachedString4127()
        {
            return Cache[4127] ?? LoadString(4127, 137120, 36);
        }

        public static string GetCachedString4128()
        {
            return Cache[4128] ?? LoadString(4128, 137156, 24);
        }

        public static string GetCachedString4129()
        {
            return Cache[4129] ?? LoadString(4129, 137180, 33);
        }

        public static string GetCachedString4130()
        {
            return Cache[4130] ?? LoadString(4130, 137213, 24);
        }

        public static string GetCachedString4131()
        {
            return Cache[4131] ?? LoadString(4131, 137237, 39);
        }

        public static string GetCachedString4132()
        {
            return Cache[4132] ?? LoadString(4132, 137276, 32);
        }

        public static string GetCachedString4133()
        {
            return Cache[4133] ?? LoadString(4133, 137308, 23);
        }

        /// <summary>
        /// Begins a run, through 4167, in which every length lies between 4 and 16; the starts
        /// climb slowly, 137331 + 11 = 137342 for 4135.
        /// </summary>
        public static string GetCachedString4134()
        {
            return Cache[4134] ?? LoadString(4134, 137331, 11);
        }

        public static string GetCachedString4135()
        {
            return Cache[4135] ?? LoadString(4135, 137342, 12);
        }

        public static string GetCachedString4136()
        {
            return Cache[4136] ?? LoadString(4136, 137354, 13);
        }

        public static string GetCachedString4137()
        {
            return Cache[4137] ?? LoadString(4137, 137367, 9);
        }

        public static string GetCachedString4138()
        {
            return Cache[4138] ?? LoadString(4138, 137376, 8);
        }

        /// <summary>
        /// With length 6, the next start is 137384 + 6 = 137390.
        /// </summary>
        public static string GetCachedString4139()
        {
            return Cache[4139] ?? LoadString(4139, 137384, 6);
        }

        public static string GetCachedString4140()
        {
            return Cache[4140] ?? LoadString(4140, 137390, 8);
        }

        public static string GetCachedString4141()
        {
            return Cache[4141] ?? LoadString(4141, 137398, 9);
        }

        public static string GetCachedString4142()
        {
            return Cache[4142] ?? LoadString(4142, 137407, 7);
        }

        public static string GetCachedString4143()
        {
            return Cache[4143] ?? LoadString(4143, 137414, 6);
        }

        public static string GetCachedString4144()
        {
            return Cache[4144] ?? LoadString(4144, 137420, 6);
        }

        public static string GetCachedString4145()
        {
            return Cache[4145] ?? LoadString(4145, 137426, 9);
        }

        /// <summary>
        /// 4146 and 4147 both have length 4, so their starts, 137435 and 137439, differ by exactly
        /// 4, and 4148 starts at 137443.
        /// </summary>
        public static string GetCachedString4146()
        {
            return Cache[4146] ?? LoadString(4146, 137435, 4);
        }

        public static string GetCachedString4147()
        {
            return Cache[4147] ?? LoadString(4147, 137439, 4);
        }

        public static string GetCachedString4148()
        {
            return Cache[4148] ?? LoadString(4148, 137443, 10);
        }

        public static string GetCachedString4149()
        {
            return Cache[4149] ?? LoadString(4149, 137453, 15);
        }

        public static string GetCachedString4150()
        {
            return Cache[4150] ?? LoadString(4150, 137468, 16);
        }

        public static string GetCachedString4151()
        {
            return Cache[4151] ?? LoadString(4151, 137484, 7);
        }

        public static string GetCachedString4152()
        {
            return Cache[4152] ?? LoadString(4152, 137491, 13);
        }

        public static string GetCachedString4153()
        {
            return Cache[4153] ?? LoadString(4153, 137504, 10);
        }

        public static string GetCachedString4154()
        {
            return Cache[4154] ?? LoadString(4154, 137514, 9);
        }

        /// <summary>
        /// Spans 14, from 137523 to 137537, where 4156 begins.
        /// </summary>
        public static string GetCachedString4155()
        {
            return Cache[4155] ?? LoadString(4155, 137523, 14);
        }

        public static string GetCachedString4156()
        {
            return Cache[4156] ?? LoadString(4156, 137537, 9);
        }

        public static string GetCachedString4157()
        {
            return Cache[4157] ?? LoadString(4157, 137546, 11);
        }

        public static string GetCachedString4158()
        {
            return Cache[4158] ?? LoadString(4158, 137557, 9);
        }

        public static string GetCachedString4159()
        {
            return Cache[4159] ?? LoadString(4159, 137566, 7);
        }

        public static string GetCachedString4160()
        {
            return Cache[4160] ?? LoadString(4160, 137573, 6);
        }

        public static string GetCachedString4161()
        {
            return Cache[4161] ?? LoadString(4161, 137579, 11);
        }

        public static string GetCachedString4162()
        {
            return Cache[4162] ?? LoadString(4162, 137590, 7);
        }

        public static string GetCachedString4163()
        {
            return Cache[4163] ?? LoadString(4163, 137597, 10);
        }

        public static string GetCachedString4164()
        {
            return Cache[4164] ?? LoadString(4164, 137607, 15);
        }

        public static string GetCachedString4165()
        {
            return Cache[4165] ?? LoadString(4165, 137622, 7);
        }

        public static string GetCachedString4166()
        {
            return Cache[4166] ?? LoadString(4166, 137629, 8);
        }

        public static string GetCachedString4167()
        {
            return Cache[4167] ?? LoadString(4167, 137637, 7);
        }

        /// <summary>
        /// Length 27 ends the run of short ranges; it spans 137644 to 137671, the start of 4169.
        /// </summary>
        public static string GetCachedString4168()
        {
            return Cache[4168] ?? LoadString(4168, 137644, 27);
        }

        /// <summary>
        /// A length of 76 moves the next start from 137671 to 137747.
        /// </summary>
        public static string GetCachedString4169()
        {
            return Cache[4169] ?? LoadString(4169, 137671, 76);
        }

        public static string GetCachedString4170()
        {
            return Cache[4170] ?? LoadString(4170, 137747, 22);
        }

        /// <summary>
        /// Length 2 is the smallest in the group; the range is 137769 to 137771, and 4172 begins
        /// right after it.
        /// </summary>
        public static string GetCachedString4171()
        {
            return Cache[4171] ?? LoadString(4171, 137769, 2);
        }

        /// <summary>
        /// The 226-long range from 137771 to 137997 is the longest here, so any change to its
        /// length must move the start of every method from 4173 through 4194 by the same amount.
        /// </summary>
        public static string GetCachedString4172()
        {
            return Cache[4172] ?? LoadString(4172, 137771, 226);
        }

        public static string GetCachedString4173()
        {
            return Cache[4173] ?? LoadString(4173, 137997, 26);
        }

        public static string GetCachedString4174()
        {
            return Cache[4174] ?? LoadString(4174, 138023, 39);
        }

        public static string GetCachedString4175()
        {
            return Cache[4175] ?? LoadString(4175, 138062, 40);
        }

        public static string GetCachedString4176()
        {
            return Cache[4176] ?? LoadString(4176, 138102, 29);
        }

        public static string GetCachedString4177()
        {
            return Cache[4177] ?? LoadString(4177, 138131, 33);
        }

        /// <summary>
        /// Length 121 runs from 138164 to 138285, the start of 4179.
        /// </summary>
        public static string GetCachedString4178()
        {
            return Cache[4178] ?? LoadString(4178, 138164, 121);
        }

        public static string GetCachedString4179()
        {
            return Cache[4179] ?? LoadString(4179, 138285, 47);
        }

        public static string GetCachedString4180()
        {
            return Cache[4180] ?? LoadString(4180, 138332, 18);
        }

        public static string GetCachedString4181()
        {
            return Cache[4181] ?? LoadString(4181, 138350, 36);
        }

        public static string GetCachedString4182()
        {
            return Cache[4182] ?? LoadString(4182, 138386, 37);
        }

        public static string GetCachedString4183()
        {
            return Cache[4183] ?? LoadString(4183, 138423, 51);
        }

        public static string GetCachedString4184()
        {
            return Cache[4184] ?? LoadString(4184, 138474, 46);
        }

        /// <summary>
        /// Spans 26, from 138520 to 138546, where 4186 begins.
        /// </summary>
        public static string GetCachedString4185()
        {
            return Cache[4185] ?? LoadString(4185, 138520, 26);
        }

        public static string GetCachedString4186()
        {
            return Cache[4186] ?? LoadString(4186, 138546, 17);
        }

        public static string GetCachedString4187()
        {
            return Cache[4187] ?? LoadString(4187, 138563, 24);
        }

        public static string GetCachedString4188()
        {
            return Cache[4188] ?? LoadString(4188, 138587, 17);
        }

        public static string GetCachedString4189()
        {
            return Cache[4189] ?? LoadString(4189, 138604, 12);
        }

        /// <summary>
        /// 4189 and 4190 both have length 12, giving starts of 138604 and 138616, and 4191 at
        /// 138628.
        /// </summary>
        public static string GetCachedString4190()
        {
            return Cache[4190] ?? LoadString(4190, 138616, 12);
        }

        public static string GetCachedString4191()
        {
            return Cache[4191] ?? LoadString(4191, 138628, 18);
        }

        public static string GetCachedString4192()
        {
            return Cache[4192] ?? LoadString(4192, 138646, 41);
        }

        /// <summary>
        /// Length 72 spans 138687 to 138759, the start of the final entry.
        /// </summary>
        public static string GetCachedString4193()
        {
            return Cache[4193] ?? LoadString(4193, 138687, 72);
        }

        /// <summary>
        /// This last range of the group ends at 138759 + 57 = 138816; the slot checked, 4194, is
        /// the highest Cache index this group reads.
        /// </summary>
        public static string GetCachedString4194()
        {
            return Cache[4194] ?? LoadString(4194, 138759, 57);
        }
    }
}
