/*
 * Hands out the table's texts numbered 2068 through 2403, with one static accessor per number, 336
 * in all. Each accessor looks in the shared Cache array at its own number and returns that entry
 * when it is not null; only a null entry makes it call Decrypt with the same number and two
 * further integers. Those integers chain across the file: every call's second argument equals the
 * previous call's second plus third argument, so the accessors cover one unbroken run from 66223
 * up to 74132, 7909 in total. No accessor calls another one, and none of them assigns to Cache.
 */
namespace Localization
{
    internal partial class StringTable
    {
        /// <summary>
        /// First accessor of this run. The number 2068 appears twice, as the Cache index and as
        /// Decrypt's first argument, and both must stay equal. Its range starts at 66223 and is 23
        /// long, so it stops just before 66246, where GetString2069 begins.
        /// </summary>
        public static string GetString2068()
        {
            // The null-coalescing operator evaluates the Decrypt call only when Cache[2068] is
            // null. Any non-null entry is returned as it is, and Decrypt is not called.
            return Cache[2068]??Decrypt(2068,66223,23);
        }

        /// <summary>
        /// Worked chain step: 66223 + 23 = 66246, the start used here. Adding this accessor's
        /// length of 27 gives 66273, where GetString2070 starts.
        /// </summary>
        public static string GetString2069()
        {
            // This method never assigns Cache[2069]. A later call skips Decrypt only if that entry
            // has become non-null by then.
            return Cache[2069]??Decrypt(2069,66246,27);
        }

        /// <summary>
        /// 66246 + 27 = 66273 is this start, and 66273 + 19 = 66292 becomes the start for
        /// GetString2071.
        /// </summary>
        public static string GetString2070()
        {
            return Cache[2070]??Decrypt(2070,66273,19);
        }

        /// <summary>
        /// Length 13 from 66292 ends before 66305, the next start.
        /// </summary>
        public static string GetString2071()
        {
            return Cache[2071]??Decrypt(2071,66292,13);
        }

        /// <summary>
        /// Range 66305 to 66310 is 6 long. The lengths from 2068 to 2072 add up to 23+27+19+13+6 =
        /// 88, and 66223 + 88 = 66311 is exactly where GetString2073 starts.
        /// </summary>
        public static string GetString2072()
        {
            return Cache[2072]??Decrypt(2072,66305,6);
        }

        /// <summary>
        /// Changing this length of 10 without moving every later start would make the next range
        /// begin inside or after the end of this one, and the chain the following 330 accessors
        /// keep would no longer hold.
        /// </summary>
        public static string GetString2073()
        {
            return Cache[2073]??Decrypt(2073,66311,10);
        }

        public static string GetString2074()
        {
            return Cache[2074]??Decrypt(2074,66321,13);
        }

        public static string GetString2075()
        {
            return Cache[2075]??Decrypt(2075,66334,10);
        }

        /// <summary>
        /// Length 27 from 66344 ends before 66371, which is used by GetString2077.
        /// </summary>
        public static string GetString2076()
        {
            return Cache[2076]??Decrypt(2076,66344,27);
        }

        public static string GetString2077()
        {
            return Cache[2077]??Decrypt(2077,66371,16);
        }

        /// <summary>
        /// 66387 + 25 = 66412, the start passed by GetString2079.
        /// </summary>
        public static string GetString2078()
        {
            return Cache[2078]??Decrypt(2078,66387,25);
        }

        public static string GetString2079()
        {
            return Cache[2079]??Decrypt(2079,66412,13);
        }

        public static string GetString2080()
        {
            return Cache[2080]??Decrypt(2080,66425,12);
        }

        public static string GetString2081()
        {
            return Cache[2081]??Decrypt(2081,66437,9);
        }

        /// <summary>
        /// Length 8 from 66446 reaches 66454, the next start.
        /// </summary>
        public static string GetString2082()
        {
            return Cache[2082]??Decrypt(2082,66446,8);
        }

        /// <summary>
        /// GetString2083 and GetString2084 both have length 6, so their starts go 66454 and then
        /// 66460, and the next one starts at 66466.
        /// </summary>
        public static string GetString2083()
        {
            return Cache[2083]??Decrypt(2083,66454,6);
        }

        public static string GetString2084()
        {
            return Cache[2084]??Decrypt(2084,66460,6);
        }

        /// <summary>
        /// 66466 + 12 = 66478, the start that GetString2086 uses.
        /// </summary>
        public static string GetString2085()
        {
            return Cache[2085]??Decrypt(2085,66466,12);
        }

        public static string GetString2086()
        {
            return Cache[2086]??Decrypt(2086,66478,7);
        }

        /// <summary>
        /// Length 16 from 66485 reaches 66501, where GetString2088 begins.
        /// </summary>
        public static string GetString2087()
        {
            return Cache[2087]??Decrypt(2087,66485,16);
        }

        public static string GetString2088()
        {
            return Cache[2088]??Decrypt(2088,66501,10);
        }

        public static string GetString2089()
        {
            return Cache[2089]??Decrypt(2089,66511,7);
        }

        public static string GetString2090()
        {
            return Cache[2090]??Decrypt(2090,66518,11);
        }

        public static string GetString2091()
        {
            return Cache[2091]??Decrypt(2091,66529,11);
        }

        /// <summary>
        /// 66540 + 19 = 66559 is the next start, used by GetString2093.
        /// </summary>
        public static string GetString2092()
        {
            return Cache[2092]??Decrypt(2092,66540,19);
        }

        public static string GetString2093()
        {
            return Cache[2093]??Decrypt(2093,66559,10);
        }

        public static string GetString2094()
        {
            return Cache[2094]??Decrypt(2094,66569,11);
        }

        public static string GetString2095()
        {
            return Cache[2095]??Decrypt(2095,66580,11);
        }

        public static string GetString2096()
        {
            return Cache[2096]??Decrypt(2096,66591,12);
        }

        public static string GetString2097()
        {
            return Cache[2097]??Decrypt(2097,66603,10);
        }

        public static string GetString2098()
        {
            return Cache[2098]??Decrypt(2098,66613,10);
        }

        public static string GetString2099()
        {
            return Cache[2099]??Decrypt(2099,66623,11);
        }

        /// <summary>
        /// Range 66634 to 66643 is 10 long, and GetString2101 picks up at 66644.
        /// </summary>
        public static string GetString2100()
        {
            return Cache[2100]??Decrypt(2100,66634,10);
        }

        /// <summary>
        /// Length 23 from 66644 reaches 66667, the start of GetString2102.
        /// </summary>
        public static string GetString2101()
        {
            return Cache[2101]??Decrypt(2101,66644,23);
        }

        /// <summary>
        /// 66667 + 6 = 66673, the start of the one-long range that follows.
        /// </summary>
        public static string GetString2102()
        {
            return Cache[2102]??Decrypt(2102,66667,6);
        }

        /// <summary>
        /// The shortest kind of range in this file, 1 long. It covers only position 66673, so
        /// GetString2104 starts at 66674.
        /// </summary>
        public static string GetString2103()
        {
            return Cache[2103]??Decrypt(2103,66673,1);
        }

        /// <summary>
        /// Starts at 66674, one past the single position of GetString2103, and runs 13 long to
        /// 66687.
        /// </summary>
        public static string GetString2104()
        {
            return Cache[2104]??Decrypt(2104,66674,13);
        }

        public static string GetString2105()
        {
            return Cache[2105]??Decrypt(2105,66687,11);
        }

        public static string GetString2106()
        {
            return Cache[2106]??Decrypt(2106,66698,14);
        }

        public static string GetString2107()
        {
            return Cache[2107]??Decrypt(2107,66712,18);
        }

        /// <summary>
        /// 66730 + 16 = 66746, which GetString2109 uses.
        /// </summary>
        public static string GetString2108()
        {
            return Cache[2108]??Decrypt(2108,66730,16);
        }

        public static string GetString2109()
        {
            return Cache[2109]??Decrypt(2109,66746,18);
        }

        public static string GetString2110()
        {
            return Cache[2110]??Decrypt(2110,66764,18);
        }

        public static string GetString2111()
        {
            return Cache[2111]??Decrypt(2111,66782,21);
        }

        /// <summary>
        /// Length 25 from 66803 reaches 66828, the next start.
        /// </summary>
        public static string GetString2112()
        {
            return Cache[2112]??Decrypt(2112,66803,25);
        }

        public static string GetString2113()
        {
            return Cache[2113]??Decrypt(2113,66828,21);
        }

        public static string GetString2114()
        {
            return Cache[2114]??Decrypt(2114,66849,23);
        }

        public static string GetString2115()
        {
            return Cache[2115]??Decrypt(2115,66872,21);
        }

        /// <summary>
        /// From GetString2115 to GetString2123 every length lies between 19 and 22, so their starts
        /// climb by those amounts from 66872 to 67040.
        /// </summary>
        public static string GetString2116()
        {
            return Cache[2116]??Decrypt(2116,66893,21);
        }

        public static string GetString2117()
        {
            return Cache[2117]??Decrypt(2117,66914,20);
        }

        public static string GetString2118()
        {
            return Cache[2118]??Decrypt(2118,66934,22);
        }

        /// <summary>
        /// 66956 + 22 = 66978, the start of GetString2120.
        /// </summary>
        public static string GetString2119()
        {
            return Cache[2119]??Decrypt(2119,66956,22);
        }

        public static string GetString2120()
        {
            return Cache[2120]??Decrypt(2120,66978,21);
        }

        public static string GetString2121()
        {
            return Cache[2121]??Decrypt(2121,66999,22);
        }

        public static string GetString2122()
        {
            return Cache[2122]??Decrypt(2122,67021,19);
        }

        /// <summary>
        /// Length 20 from 67040 ends before 67060, where GetString2124 begins.
        /// </summary>
        public static string GetString2123()
        {
            return Cache[2123]??Decrypt(2123,67040,20);
        }

        public static string GetString2124()
        {
            return Cache[2124]??Decrypt(2124,67060,6);
        }

        /// <summary>
        /// A 3-long range at 67066, 67067 and 67068, so GetString2126 starts at 67069.
        /// </summary>
        public static string GetString2125()
        {
            return Cache[2125]??Decrypt(2125,67066,3);
        }

        /// <summary>
        /// 67069 + 20 = 67089 is the next start.
        /// </summary>
        public static string GetString2126()
        {
            return Cache[2126]??Decrypt(2126,67069,20);
        }

        public static string GetString2127()
        {
            return Cache[2127]??Decrypt(2127,67089,13);
        }

        public static string GetString2128()
        {
            return Cache[2128]??Decrypt(2128,67102,10);
        }

        public static string GetString2129()
        {
            return Cache[2129]??Decrypt(2129,67112,6);
        }

        public static string GetString2130()
        {
            return Cache[2130]??Decrypt(2130,67118,14);
        }

        public static string GetString2131()
        {
            return Cache[2131]??Decrypt(2131,67132,14);
        }

        /// <summary>
        /// 4 long: 67146 + 4 = 67150, the start of GetString2133.
        /// </summary>
        public static string GetString2132()
        {
            return Cache[2132]??Decrypt(2132,67146,4);
        }

        public static string GetString2133()
        {
            return Cache[2133]??Decrypt(2133,67150,10);
        }

        public static string GetString2134()
        {
            return Cache[2134]??Decrypt(2134,67160,16);
        }

        public static string GetString2135()
        {
            return Cache[2135]??Decrypt(2135,67176,12);
        }

        public static string GetString2136()
        {
            return Cache[2136]??Decrypt(2136,67188,13);
        }

        /// <summary>
        /// Length 15 from 67201 reaches 67216, which GetString2138 uses.
        /// </summary>
        public static string GetString2137()
        {
            return Cache[2137]??Decrypt(2137,67201,15);
        }

        public static string GetString2138()
        {
            return Cache[2138]??Decrypt(2138,67216,9);
        }

        public static string GetString2139()
        {
            return Cache[2139]??Decrypt(2139,67225,12);
        }

        /// <summary>
        /// GetString2140 and GetString2141 both have length 20: 67237, then 67257, then 67277 for
        /// GetString2142.
        /// </summary>
        public static string GetString2140()
        {
            return Cache[2140]??Decrypt(2140,67237,20);
        }

        public static string GetString2141()
        {
            return Cache[2141]??Decrypt(2141,67257,20);
        }

        public static string GetString2142()
        {
            return Cache[2142]??Decrypt(2142,67277,19);
        }

        public static string GetString2143()
        {
            return Cache[2143]??Decrypt(2143,67296,21);
        }

        public static string GetString2144()
        {
            return Cache[2144]??Decrypt(2144,67317,18);
        }

        public static string GetString2145()
        {
            return Cache[2145]??Decrypt(2145,67335,11);
        }

        public static string GetString2146()
        {
            return Cache[2146]??Decrypt(2146,67346,6);
        }

        /// <summary>
        /// Length 7 from 67352 reaches 67359, where the 22-long range of GetString2148 begins.
        /// </summary>
        public static string GetString2147()
        {
            return Cache[2147]??Decrypt(2147,67352,7);
        }

        public static string GetString2148()
        {
            return Cache[2148]??Decrypt(2148,67359,22);
        }

        public static string GetString2149()
        {
            return Cache[2149]??Decrypt(2149,67381,16);
        }

        public static string GetString2150()
        {
            return Cache[2150]??Decrypt(2150,67397,21);
        }

        public static string GetString2151()
        {
            return Cache[2151]??Decrypt(2151,67418,16);
        }

        public static string GetString2152()
        {
            return Cache[2152]??Decrypt(2152,67434,17);
        }

        public static string GetString2153()
        {
            return Cache[2153]??Decrypt(2153,67451,16);
        }

        /// <summary>
        /// 67467 + 20 = 67487, the start that GetString2155 uses.
        /// </summary>
        public static string GetString2154()
        {
            return Cache[2154]??Decrypt(2154,67467,20);
        }

        public static string GetString2155()
        {
            return Cache[2155]??Decrypt(2155,67487,9);
        }

        public static string GetString2156()
        {
            return Cache[2156]??Decrypt(2156,67496,19);
        }

        public static string GetString2157()
        {
            return Cache[2157]??Decrypt(2157,67515,18);
        }

        public static string GetString2158()
        {
            return Cache[2158]??Decrypt(2158,67533,14);
        }

        public static string GetString2159()
        {
            return Cache[2159]??Decrypt(2159,67547,20);
        }

        /// <summary>
        /// Length 22 from 67567 ends before 67589.
        /// </summary>
        public static string GetString2160()
        {
            return Cache[2160]??Decrypt(2160,67567,22);
        }

        public static string GetString2161()
        {
            return Cache[2161]??Decrypt(2161,67589,21);
        }

        public static string GetString2162()
        {
            return Cache[2162]??Decrypt(2162,67610,17);
        }

        public static string GetString2163()
        {
            return Cache[2163]??Decrypt(2163,67627,23);
        }

        /// <summary>
        /// From here the lengths grow: 27, 31, 26 and 27 for 2164 to 2167, which moves the starts
        /// from 67650 to 67761.
        /// </summary>
        public static string GetString2164()
        {
            return Cache[2164]??Decrypt(2164,67650,27);
        }

        /// <summary>
        /// 67677 + 31 = 67708, the next start.
        /// </summary>
        public static string GetString2165()
        {
            return Cache[2165]??Decrypt(2165,67677,31);
        }

        public static string GetString2166()
        {
            return Cache[2166]??Decrypt(2166,67708,26);
        }

        public static string GetString2167()
        {
            return Cache[2167]??Decrypt(2167,67734,27);
        }

        public static string GetString2168()
        {
            return Cache[2168]??Decrypt(2168,67761,14);
        }

        public static string GetString2169()
        {
            return Cache[2169]??Decrypt(2169,67775,16);
        }

        public static string GetString2170()
        {
            return Cache[2170]??Decrypt(2170,67791,15);
        }

        public static string GetString2171()
        {
            return Cache[2171]??Decrypt(2171,67806,17);
        }

        public static string GetString2172()
        {
            return Cache[2172]??Decrypt(2172,67823,13);
        }

        /// <summary>
        /// 67836 + 32 = 67868, the start of GetString2174.
        /// </summary>
        public static string GetString2173()
        {
            return Cache[2173]??Decrypt(2173,67836,32);
        }

        public static string GetString2174()
        {
            return Cache[2174]??Decrypt(2174,67868,22);
        }

        /// <summary>
        /// A 34-long range from 67890 leaves GetString2176 to start at 67924.
        /// </summary>
        public static string GetString2175()
        {
            return Cache[2175]??Decrypt(2175,67890,34);
        }

        public static string GetString2176()
        {
            return Cache[2176]??Decrypt(2176,67924,21);
        }

        public static string GetString2177()
        {
            return Cache[2177]??Decrypt(2177,67945,28);
        }

        public static string GetString2178()
        {
            return Cache[2178]??Decrypt(2178,67973,28);
        }

        public static string GetString2179()
        {
            return Cache[2179]??Decrypt(2179,68001,29);
        }

        public static string GetString2180()
        {
            return Cache[2180]??Decrypt(2180,68030,32);
        }

        /// <summary>
        /// Length 39 from 68062 reaches 68101. The short 9-long range after it then ends at 68110.
        /// </summary>
        public static string GetString2181()
        {
            return Cache[2181]??Decrypt(2181,68062,39);
        }

        public static string GetString2182()
        {
            return Cache[2182]??Decrypt(2182,68101,9);
        }

        /// <summary>
        /// 53 long: 68110 + 53 = 68163, which is passed by GetString2184.
        /// </summary>
        public static string GetString2183()
        {
            return Cache[2183]??Decrypt(2183,68110,53);
        }

        public static string GetString2184()
        {
            return Cache[2184]??Decrypt(2184,68163,14);
        }

        /// <summary>
        /// 68177 + 47 = 68224, the start of GetString2186.
        /// </summary>
        public static string GetString2185()
        {
            return Cache[2185]??Decrypt(2185,68177,47);
        }

        public static string GetString2186()
        {
            return Cache[2186]??Decrypt(2186,68224,41);
        }

        public static string GetString2187()
        {
            return Cache[2187]??Decrypt(2187,68265,15);
        }

        public static string GetString2188()
        {
            return Cache[2188]??Decrypt(2188,68280,12);
        }

        public static string GetString2189()
        {
            return Cache[2189]??Decrypt(2189,68292,7);
        }

        /// <summary>
        /// 68299 + 37 = 68336 is the next start.
        /// </summary>
        public static string GetString2190()
        {
            return Cache[2190]??Decrypt(2190,68299,37);
        }

        /// <summary>
        /// 56 long from 68336, so GetString2192 starts at 68392.
        /// </summary>
        public static string GetString2191()
        {
            return Cache[2191]??Decrypt(2191,68336,56);
        }

        public static string GetString2192()
        {
            return Cache[2192]??Decrypt(2192,68392,22);
        }

        public static string GetString2193()
        {
            return Cache[2193]??Decrypt(2193,68414,14);
        }

        public static string GetString2194()
        {
            return Cache[2194]??Decrypt(2194,68428,32);
        }

        /// <summary>
        /// 68460 + 48 = 68508, which GetString2196 uses.
        /// </summary>
        public static string GetString2195()
        {
            return Cache[2195]??Decrypt(2195,68460,48);
        }

        public static string GetString2196()
        {
            return Cache[2196]??Decrypt(2196,68508,36);
        }

        public static string GetString2197()
        {
            return Cache[2197]??Decrypt(2197,68544,40);
        }

        public static string GetString2198()
        {
            return Cache[2198]??Decrypt(2198,68584,33);
        }

        public static string GetString2199()
        {
            return Cache[2199]??Decrypt(2199,68617,7);
        }

        /// <summary>
        /// Only 2 long, covering 68624 and 68625, so GetString2201 starts at 68626.
        /// </summary>
        public static string GetString2200()
        {
            return Cache[2200]??Decrypt(2200,68624,2);
        }

        public static string GetString2201()
        {
            return Cache[2201]??Decrypt(2201,68626,33);
        }

        public static string GetString2202()
        {
            return Cache[2202]??Decrypt(2202,68659,10);
        }

        /// <summary>
        /// 68669 + 48 = 68717 is the next start.
        /// </summary>
        public static string GetString2203()
        {
            return Cache[2203]??Decrypt(2203,68669,48);
        }

        public static string GetString2204()
        {
            return Cache[2204]??Decrypt(2204,68717,18);
        }

        public static string GetString2205()
        {
            return Cache[2205]??Decrypt(2205,68735,19);
        }

        /// <summary>
        /// A 62-long range: 68754 + 62 = 68816, where GetString2207 begins.
        /// </summary>
        public static string GetString2206()
        {
            return Cache[2206]??Decrypt(2206,68754,62);
        }

        public static string GetString2207()
        {
            return Cache[2207]??Decrypt(2207,68816,23);
        }

        public static string GetString2208()
        {
            return Cache[2208]??Decrypt(2208,68839,32);
        }

        /// <summary>
        /// 65 long from 68871, so GetString2210 starts at 68936.
        /// </summary>
        public static string GetString2209()
        {
            return Cache[2209]??Decrypt(2209,68871,65);
        }

        public static string GetString2210()
        {
            return Cache[2210]??Decrypt(2210,68936,27);
        }

        public static string GetString2211()
        {
            return Cache[2211]??Decrypt(2211,68963,36);
        }

        /// <summary>
        /// 68999 + 58 = 69057, the start that GetString2213 uses.
        /// </summary>
        public static string GetString2212()
        {
            return Cache[2212]??Decrypt(2212,68999,58);
        }

        public static string GetString2213()
        {
            return Cache[2213]??Decrypt(2213,69057,28);
        }

        public static string GetString2214()
        {
            return Cache[2214]??Decrypt(2214,69085,19);
        }

        public static string GetString2215()
        {
            return Cache[2215]??Decrypt(2215,69104,10);
        }

        public static string GetString2216()
        {
            return Cache[2216]??Decrypt(2216,69114,23);
        }

        /// <summary>
        /// Length 34 from 69137 reaches 69171.
        /// </summary>
        public static string GetString2217()
        {
            return Cache[2217]??Decrypt(2217,69137,34);
        }

        public static string GetString2218()
        {
            return Cache[2218]??Decrypt(2218,69171,28);
        }

        public static string GetString2219()
        {
            return Cache[2219]??Decrypt(2219,69199,11);
        }

        public static string GetString2220()
        {
            return Cache[2220]??Decrypt(2220,69210,22);
        }

        public static string GetString2221()
        {
            return Cache[2221]??Decrypt(2221,69232,34);
        }

        /// <summary>
        /// 69266 + 39 = 69305 is the next start.
        /// </summary>
        public static string GetString2222()
        {
            return Cache[2222]??Decrypt(2222,69266,39);
        }

        public static string GetString2223()
        {
            return Cache[2223]??Decrypt(2223,69305,35);
        }

        public static string GetString2224()
        {
            return Cache[2224]??Decrypt(2224,69340,21);
        }

        /// <summary>
        /// 52 long: 69361 + 52 = 69413, the start of GetString2226.
        /// </summary>
        public static string GetString2225()
        {
            return Cache[2225]??Decrypt(2225,69361,52);
        }

        public static string GetString2226()
        {
            return Cache[2226]??Decrypt(2226,69413,38);
        }

        public static string GetString2227()
        {
            return Cache[2227]??Decrypt(2227,69451,47);
        }

        /// <summary>
        /// 69498 + 42 = 69540, which GetString2229 uses.
        /// </summary>
        public static string GetString2228()
        {
            return Cache[2228]??Decrypt(2228,69498,42);
        }

        public static string GetString2229()
        {
            return Cache[2229]??Decrypt(2229,69540,19);
        }

        public static string GetString2230()
        {
            return Cache[2230]??Decrypt(2230,69559,12);
        }

        public static string GetString2231()
        {
            return Cache[2231]??Decrypt(2231,69571,10);
        }

        public static string GetString2232()
        {
            return Cache[2232]??Decrypt(2232,69581,15);
        }

        public static string GetString2233()
        {
            return Cache[2233]??Decrypt(2233,69596,16);
        }

        public static string GetString2234()
        {
            return Cache[2234]??Decrypt(2234,69612,18);
        }

        public static string GetString2235()
        {
            return Cache[2235]??Decrypt(2235,69630,11);
        }

        /// <summary>
        /// 4 long from 69641, so GetString2237 starts at 69645.
        /// </summary>
        public static string GetString2236()
        {
            return Cache[2236]??Decrypt(2236,69641,4);
        }

        /// <summary>
        /// 69645 + 48 = 69693, the start of the range that follows.
        /// </summary>
        public static string GetString2237()
        {
            return Cache[2237]??Decrypt(2237,69645,48);
        }

        /// <summary>
        /// The longest range in this file, 164 long. 69693 + 164 = 69857 is where GetString2239
        /// starts.
        /// </summary>
        public static string GetString2238()
        {
            return Cache[2238]??Decrypt(2238,69693,164);
        }

        public static string GetString2239()
        {
            return Cache[2239]??Decrypt(2239,69857,32);
        }

        public static string GetString2240()
        {
            return Cache[2240]??Decrypt(2240,69889,30);
        }

        /// <summary>
        /// Another 4-long range: 69919 + 4 = 69923.
        /// </summary>
        public static string GetString2241()
        {
            return Cache[2241]??Decrypt(2241,69919,4);
        }

        public static string GetString2242()
        {
            return Cache[2242]??Decrypt(2242,69923,33);
        }

        public static string GetString2243()
        {
            return Cache[2243]??Decrypt(2243,69956,31);
        }

        /// <summary>
        /// GetString2244 to GetString2247 have lengths 54, 50, 55 and 51, which moves the starts
        /// from 69987 up to 70197.
        /// </summary>
        public static string GetString2244()
        {
            return Cache[2244]??Decrypt(2244,69987,54);
        }

        public static string GetString2245()
        {
            return Cache[2245]??Decrypt(2245,70041,50);
        }

        public static string GetString2246()
        {
            return Cache[2246]??Decrypt(2246,70091,55);
        }

        public static string GetString2247()
        {
            return Cache[2247]??Decrypt(2247,70146,51);
        }

        public static string GetString2248()
        {
            return Cache[2248]??Decrypt(2248,70197,10);
        }

        /// <summary>
        /// 70207 + 4 = 70211, the start of GetString2250.
        /// </summary>
        public static string GetString2249()
        {
            return Cache[2249]??Decrypt(2249,70207,4);
        }

        public static string GetString2250()
        {
            return Cache[2250]??Decrypt(2250,70211,27);
        }

        /// <summary>
        /// 1 long, covering only 70238, so GetString2252 starts at 70239.
        /// </summary>
        public static string GetString2251()
        {
            return Cache[2251]??Decrypt(2251,70238,1);
        }

        public static string GetString2252()
        {
            return Cache[2252]??Decrypt(2252,70239,4);
        }

        public static string GetString2253()
        {
            return Cache[2253]??Decrypt(2253,70243,30);
        }

        public static string GetString2254()
        {
            return Cache[2254]??Decrypt(2254,70273,49);
        }

        /// <summary>
        /// 81 long: 70322 + 81 = 70403, the start of the 4-long range after it.
        /// </summary>
        public static string GetString2255()
        {
            return Cache[2255]??Decrypt(2255,70322,81);
        }

        public static string GetString2256()
        {
            return Cache[2256]??Decrypt(2256,70403,4);
        }

        public static string GetString2257()
        {
            return Cache[2257]??Decrypt(2257,70407,22);
        }

        public static string GetString2258()
        {
            return Cache[2258]??Decrypt(2258,70429,12);
        }

        /// <summary>
        /// 70441 + 15 = 70456 is the next start.
        /// </summary>
        public static string GetString2259()
        {
            return Cache[2259]??Decrypt(2259,70441,15);
        }

        public static string GetString2260()
        {
            return Cache[2260]??Decrypt(2260,70456,12);
        }

        public static string GetString2261()
        {
            return Cache[2261]??Decrypt(2261,70468,18);
        }

        public static string GetString2262()
        {
            return Cache[2262]??Decrypt(2262,70486,35);
        }

        public static string GetString2263()
        {
            return Cache[2263]??Decrypt(2263,70521,30);
        }

        public static string GetString2264()
        {
            return Cache[2264]??Decrypt(2264,70551,32);
        }

        /// <summary>
        /// GetString2265 and GetString2266 are both 1 long, at 70583 and 70584 in turn, so
        /// GetString2267 starts at 70585.
        /// </summary>
        public static string GetString2265()
        {
            return Cache[2265]??Decrypt(2265,70583,1);
        }

        /// <summary>
        /// The second of the two adjacent one-long ranges. Its single position 70584 sits directly
        /// after that of GetString2265.
        /// </summary>
        public static string GetString2266()
        {
            return Cache[2266]??Decrypt(2266,70584,1);
        }

        public static string GetString2267()
        {
            return Cache[2267]??Decrypt(2267,70585,22);
        }

        /// <summary>
        /// 70607 + 22 = 70629, the start of the 41-long range of GetString2269.
        /// </summary>
        public static string GetString2268()
        {
            return Cache[2268]??Decrypt(2268,70607,22);
        }

        public static string GetString2269()
        {
            return Cache[2269]??Decrypt(2269,70629,41);
        }

        public static string GetString2270()
        {
            return Cache[2270]??Decrypt(2270,70670,16);
        }

        /// <summary>
        /// 5 long: 70686 + 5 = 70691.
        /// </summary>
        public static string GetString2271()
        {
            return Cache[2271]??Decrypt(2271,70686,5);
        }

        public static string GetString2272()
        {
            return Cache[2272]??Decrypt(2272,70691,10);
        }

        public static string GetString2273()
        {
            return Cache[2273]??Decrypt(2273,70701,27);
        }

        /// <summary>
        /// GetString2274 to GetString2277 have lengths 55, 50, 56 and 51, which carries the starts
        /// from 70728 to 70940.
        /// </summary>
        public static string GetString2274()
        {
            return Cache[2274]??Decrypt(2274,70728,55);
        }

        public static string GetString2275()
        {
            return Cache[2275]??Decrypt(2275,70783,50);
        }

        public static string GetString2276()
        {
            return Cache[2276]??Decrypt(2276,70833,56);
        }

        public static string GetString2277()
        {
            return Cache[2277]??Decrypt(2277,70889,51);
        }

        public static string GetString2278()
        {
            return Cache[2278]??Decrypt(2278,70940,27);
        }

        public static string GetString2279()
        {
            return Cache[2279]??Decrypt(2279,70967,9);
        }

        /// <summary>
        /// GetString2280 and GetString2281 are both 4 long: 70976, 70980, then 70984.
        /// </summary>
        public static string GetString2280()
        {
            return Cache[2280]??Decrypt(2280,70976,4);
        }

        public static string GetString2281()
        {
            return Cache[2281]??Decrypt(2281,70980,4);
        }

        public static string GetString2282()
        {
            return Cache[2282]??Decrypt(2282,70984,52);
        }

        public static string GetString2283()
        {
            return Cache[2283]??Decrypt(2283,71036,32);
        }

        /// <summary>
        /// 2 long from 71068, so GetString2285 starts at 71070.
        /// </summary>
        public static string GetString2284()
        {
            return Cache[2284]??Decrypt(2284,71068,2);
        }

        /// <summary>
        /// 71070 + 65 = 71135 is the next start.
        /// </summary>
        public static string GetString2285()
        {
            return Cache[2285]??Decrypt(2285,71070,65);
        }

        public static string GetString2286()
        {
            return Cache[2286]??Decrypt(2286,71135,36);
        }

        /// <summary>
        /// 75 long: 71171 + 75 = 71246, where GetString2288 begins.
        /// </summary>
        public static string GetString2287()
        {
            return Cache[2287]??Decrypt(2287,71171,75);
        }

        public static string GetString2288()
        {
            return Cache[2288]??Decrypt(2288,71246,44);
        }

        public static string GetString2289()
        {
            return Cache[2289]??Decrypt(2289,71290,39);
        }

        /// <summary>
        /// 71329 + 58 = 71387, the start that GetString2291 uses.
        /// </summary>
        public static string GetString2290()
        {
            return Cache[2290]??Decrypt(2290,71329,58);
        }

        public static string GetString2291()
        {
            return Cache[2291]??Decrypt(2291,71387,43);
        }

        public static string GetString2292()
        {
            return Cache[2292]??Decrypt(2292,71430,35);
        }

        public static string GetString2293()
        {
            return Cache[2293]??Decrypt(2293,71465,29);
        }

        public static string GetString2294()
        {
            return Cache[2294]??Decrypt(2294,71494,25);
        }

        public static string GetString2295()
        {
            return Cache[2295]??Decrypt(2295,71519,23);
        }

        public static string GetString2296()
        {
            return Cache[2296]??Decrypt(2296,71542,18);
        }

        public static string GetString2297()
        {
            return Cache[2297]??Decrypt(2297,71560,12);
        }

        public static string GetString2298()
        {
            return Cache[2298]??Decrypt(2298,71572,9);
        }

        public static string GetString2299()
        {
            return Cache[2299]??Decrypt(2299,71581,12);
        }

        /// <summary>
        /// 71593 + 8 = 71601 is the next start.
        /// </summary>
        public static string GetString2300()
        {
            return Cache[2300]??Decrypt(2300,71593,8);
        }

        public static string GetString2301()
        {
            return Cache[2301]??Decrypt(2301,71601,10);
        }

        public static string GetString2302()
        {
            return Cache[2302]??Decrypt(2302,71611,13);
        }

        public static string GetString2303()
        {
            return Cache[2303]??Decrypt(2303,71624,8);
        }

        public static string GetString2304()
        {
            return Cache[2304]??Decrypt(2304,71632,9);
        }

        public static string GetString2305()
        {
            return Cache[2305]??Decrypt(2305,71641,48);
        }

        /// <summary>
        /// The second-longest range here, 91 long. 71689 + 91 = 71780 is the start of
        /// GetString2307.
        /// </summary>
        public static string GetString2306()
        {
            return Cache[2306]??Decrypt(2306,71689,91);
        }

        public static string GetString2307()
        {
            return Cache[2307]??Decrypt(2307,71780,21);
        }

        public static string GetString2308()
        {
            return Cache[2308]??Decrypt(2308,71801,23);
        }

        public static string GetString2309()
        {
            return Cache[2309]??Decrypt(2309,71824,14);
        }

        /// <summary>
        /// 83 long from 71838, so GetString2311 starts at 71921.
        /// </summary>
        public static string GetString2310()
        {
            return Cache[2310]??Decrypt(2310,71838,83);
        }

        public static string GetString2311()
        {
            return Cache[2311]??Decrypt(2311,71921,6);
        }

        public static string GetString2312()
        {
            return Cache[2312]??Decrypt(2312,71927,18);
        }

        public static string GetString2313()
        {
            return Cache[2313]??Decrypt(2313,71945,23);
        }

        public static string GetString2314()
        {
            return Cache[2314]??Decrypt(2314,71968,32);
        }

        /// <summary>
        /// 72000 + 35 = 72035, where the 42-long range of GetString2316 begins.
        /// </summary>
        public static string GetString2315()
        {
            return Cache[2315]??Decrypt(2315,72000,35);
        }

        public static string GetString2316()
        {
            return Cache[2316]??Decrypt(2316,72035,42);
        }

        public static string GetString2317()
        {
            return Cache[2317]??Decrypt(2317,72077,28);
        }

        /// <summary>
        /// 72105 + 51 = 72156 is the next start.
        /// </summary>
        public static string GetString2318()
        {
            return Cache[2318]??Decrypt(2318,72105,51);
        }

        public static string GetString2319()
        {
            return Cache[2319]??Decrypt(2319,72156,50);
        }

        public static string GetString2320()
        {
            return Cache[2320]??Decrypt(2320,72206,40);
        }

        public static string GetString2321()
        {
            return Cache[2321]??Decrypt(2321,72246,38);
        }

        public static string GetString2322()
        {
            return Cache[2322]??Decrypt(2322,72284,22);
        }

        public static string GetString2323()
        {
            return Cache[2323]??Decrypt(2323,72306,19);
        }

        /// <summary>
        /// GetString2324 to GetString2327 are each 20 long, so their starts step 72325, 72345,
        /// 72365 and 72385, and GetString2328 starts at 72405.
        /// </summary>
        public static string GetString2324()
        {
            return Cache[2324]??Decrypt(2324,72325,20);
        }

        public static string GetString2325()
        {
            return Cache[2325]??Decrypt(2325,72345,20);
        }

        public static string GetString2326()
        {
            return Cache[2326]??Decrypt(2326,72365,20);
        }

        public static string GetString2327()
        {
            return Cache[2327]??Decrypt(2327,72385,20);
        }

        /// <summary>
        /// 72405 + 28 = 72433, the start of GetString2329.
        /// </summary>
        public static string GetString2328()
        {
            return Cache[2328]??Decrypt(2328,72405,28);
        }

        public static string GetString2329()
        {
            return Cache[2329]??Decrypt(2329,72433,24);
        }

        public static string GetString2330()
        {
            return Cache[2330]??Decrypt(2330,72457,11);
        }

        public static string GetString2331()
        {
            return Cache[2331]??Decrypt(2331,72468,21);
        }

        public static string GetString2332()
        {
            return Cache[2332]??Decrypt(2332,72489,18);
        }

        /// <summary>
        /// GetString2333 to GetString2337 are each 22 long, starting at 72507 and stepping by 22 up
        /// to 72595. The next start is 72617.
        /// </summary>
        public static string GetString2333()
        {
            return Cache[2333]??Decrypt(2333,72507,22);
        }

        public static string GetString2334()
        {
            return Cache[2334]??Decrypt(2334,72529,22);
        }

        public static string GetString2335()
        {
            return Cache[2335]??Decrypt(2335,72551,22);
        }

        public static string GetString2336()
        {
            return Cache[2336]??Decrypt(2336,72573,22);
        }

        public static string GetString2337()
        {
            return Cache[2337]??Decrypt(2337,72595,22);
        }

        public static string GetString2338()
        {
            return Cache[2338]??Decrypt(2338,72617,16);
        }

        public static string GetString2339()
        {
            return Cache[2339]??Decrypt(2339,72633,11);
        }

        public static string GetString2340()
        {
            return Cache[2340]??Decrypt(2340,72644,13);
        }

        public static string GetString2341()
        {
            return Cache[2341]??Decrypt(2341,72657,10);
        }

        public static string GetString2342()
        {
            return Cache[2342]??Decrypt(2342,72667,8);
        }

        public static string GetString2343()
        {
            return Cache[2343]??Decrypt(2343,72675,7);
        }

        /// <summary>
        /// 72682 + 27 = 72709 is the next start.
        /// </summary>
        public static string GetString2344()
        {
            return Cache[2344]??Decrypt(2344,72682,27);
        }

        public static string GetString2345()
        {
            return Cache[2345]??Decrypt(2345,72709,22);
        }

        /// <summary>
        /// 3 long from 72731, so GetString2347 starts at 72734.
        /// </summary>
        public static string GetString2346()
        {
            return Cache[2346]??Decrypt(2346,72731,3);
        }

        public static string GetString2347()
        {
            return Cache[2347]??Decrypt(2347,72734,8);
        }

        /// <summary>
        /// 72742 + 58 = 72800, the start that GetString2349 uses.
        /// </summary>
        public static string GetString2348()
        {
            return Cache[2348]??Decrypt(2348,72742,58);
        }

        public static string GetString2349()
        {
            return Cache[2349]??Decrypt(2349,72800,8);
        }

        public static string GetString2350()
        {
            return Cache[2350]??Decrypt(2350,72808,22);
        }

        public static string GetString2351()
        {
            return Cache[2351]??Decrypt(2351,72830,24);
        }

        public static string GetString2352()
        {
            return Cache[2352]??Decrypt(2352,72854,9);
        }

        public static string GetString2353()
        {
            return Cache[2353]??Decrypt(2353,72863,24);
        }

        public static string GetString2354()
        {
            return Cache[2354]??Decrypt(2354,72887,7);
        }

        /// <summary>
        /// 61 long: 72894 + 61 = 72955.
        /// </summary>
        public static string GetString2355()
        {
            return Cache[2355]??Decrypt(2355,72894,61);
        }

        public static string GetString2356()
        {
            return Cache[2356]??Decrypt(2356,72955,22);
        }

        public static string GetString2357()
        {
            return Cache[2357]??Decrypt(2357,72977,27);
        }

        public static string GetString2358()
        {
            return Cache[2358]??Decrypt(2358,73004,22);
        }

        /// <summary>
        /// 73026 + 62 = 73088 is the start of GetString2360.
        /// </summary>
        public static string GetString2359()
        {
            return Cache[2359]??Decrypt(2359,73026,62);
        }

        public static string GetString2360()
        {
            return Cache[2360]??Decrypt(2360,73088,22);
        }

        public static string GetString2361()
        {
            return Cache[2361]??Decrypt(2361,73110,28);
        }

        public static string GetString2362()
        {
            return Cache[2362]??Decrypt(2362,73138,23);
        }

        /// <summary>
        /// 63 long from 73161, so GetString2364 starts at 73224.
        /// </summary>
        public static string GetString2363()
        {
            return Cache[2363]??Decrypt(2363,73161,63);
        }

        public static string GetString2364()
        {
            return Cache[2364]??Decrypt(2364,73224,22);
        }

        public static string GetString2365()
        {
            return Cache[2365]??Decrypt(2365,73246,29);
        }

        public static string GetString2366()
        {
            return Cache[2366]??Decrypt(2366,73275,26);
        }

        /// <summary>
        /// 73301 + 66 = 73367, the next start.
        /// </summary>
        public static string GetString2367()
        {
            return Cache[2367]??Decrypt(2367,73301,66);
        }

        public static string GetString2368()
        {
            return Cache[2368]??Decrypt(2368,73367,23);
        }

        public static string GetString2369()
        {
            return Cache[2369]??Decrypt(2369,73390,32);
        }

        public static string GetString2370()
        {
            return Cache[2370]??Decrypt(2370,73422,12);
        }

        /// <summary>
        /// 2 long from 73434, so GetString2372 starts at 73436.
        /// </summary>
        public static string GetString2371()
        {
            return Cache[2371]??Decrypt(2371,73434,2);
        }

        public static string GetString2372()
        {
            return Cache[2372]??Decrypt(2372,73436,13);
        }

        /// <summary>
        /// GetString2373 to GetString2376 are each 4 long, at 73449, 73453, 73457 and 73461.
        /// </summary>
        public static string GetString2373()
        {
            return Cache[2373]??Decrypt(2373,73449,4);
        }

        public static string GetString2374()
        {
            return Cache[2374]??Decrypt(2374,73453,4);
        }

        public static string GetString2375()
        {
            return Cache[2375]??Decrypt(2375,73457,4);
        }

        public static string GetString2376()
        {
            return Cache[2376]??Decrypt(2376,73461,4);
        }

        /// <summary>
        /// GetString2377 to GetString2380 are each 6 long, continuing from 73465 in steps of 6 to
        /// 73483. GetString2381 then starts at 73489.
        /// </summary>
        public static string GetString2377()
        {
            return Cache[2377]??Decrypt(2377,73465,6);
        }

        public static string GetString2378()
        {
            return Cache[2378]??Decrypt(2378,73471,6);
        }

        public static string GetString2379()
        {
            return Cache[2379]??Decrypt(2379,73477,6);
        }

        public static string GetString2380()
        {
            return Cache[2380]??Decrypt(2380,73483,6);
        }

        public static string GetString2381()
        {
            return Cache[2381]??Decrypt(2381,73489,16);
        }

        public static string GetString2382()
        {
            return Cache[2382]??Decrypt(2382,73505,15);
        }

        public static string GetString2383()
        {
            return Cache[2383]??Decrypt(2383,73520,17);
        }

        /// <summary>
        /// 73537 + 66 = 73603 is the next start.
        /// </summary>
        public static string GetString2384()
        {
            return Cache[2384]??Decrypt(2384,73537,66);
        }

        public static string GetString2385()
        {
            return Cache[2385]??Decrypt(2385,73603,23);
        }

        public static string GetString2386()
        {
            return Cache[2386]??Decrypt(2386,73626,32);
        }

        /// <summary>
        /// 63 long: 73658 + 63 = 73721, where GetString2388 begins.
        /// </summary>
        public static string GetString2387()
        {
            return Cache[2387]??Decrypt(2387,73658,63);
        }

        public static string GetString2388()
        {
            return Cache[2388]??Decrypt(2388,73721,23);
        }

        public static string GetString2389()
        {
            return Cache[2389]??Decrypt(2389,73744,29);
        }

        public static string GetString2390()
        {
            return Cache[2390]??Decrypt(2390,73773,9);
        }

        /// <summary>
        /// 73782 + 56 = 73838, the start that GetString2392 uses.
        /// </summary>
        public static string GetString2391()
        {
            return Cache[2391]??Decrypt(2391,73782,56);
        }

        public static string GetString2392()
        {
            return Cache[2392]??Decrypt(2392,73838,23);
        }

        public static string GetString2393()
        {
            return Cache[2393]??Decrypt(2393,73861,22);
        }

        public static string GetString2394()
        {
            return Cache[2394]??Decrypt(2394,73883,7);
        }

        /// <summary>
        /// 68 long from 73890, so GetString2396 starts at 73958.
        /// </summary>
        public static string GetString2395()
        {
            return Cache[2395]??Decrypt(2395,73890,68);
        }

        public static string GetString2396()
        {
            return Cache[2396]??Decrypt(2396,73958,23);
        }

        public static string GetString2397()
        {
            return Cache[2397]??Decrypt(2397,73981,34);
        }

        public static string GetString2398()
        {
            return Cache[2398]??Decrypt(2398,74015,26);
        }

        /// <summary>
        /// 74041 + 11 = 74052 is the next start.
        /// </summary>
        public static string GetString2399()
        {
            return Cache[2399]??Decrypt(2399,74041,11);
        }

        public static string GetString2400()
        {
            return Cache[2400]??Decrypt(2400,74052,21);
        }

        public static string GetString2401()
        {
            return Cache[2401]??Decrypt(2401,74073,27);
        }

        public static string GetString2402()
        {
            return Cache[2402]??Decrypt(2402,74100,24);
        }

        /// <summary>
        /// Last accessor of this run: 74124 + 8 = 74132 is where its range ends. The file's ranges
        /// therefore total 74132 - 66223 = 7909, which equals the sum of all 336 lengths. Another
        /// accessor added after this one would have to start at 74132 to keep the chain unbroken.
        /// </summary>
        public static string GetString2403()
        {
            return Cache[2403]??Decrypt(2403,74124,8);
        }
    }
}
