/*
 * Returns the table's strings numbered 2738 to 3069, one static accessor per number. Each accessor
 * reads Cache at its own number and, only when that entry is null, returns the result of
 * DecryptString called with the same number and two further integers. Across all 332 accessors the
 * second integer equals the previous accessor's second plus third integer, so the pairs cover
 * 84827 up to 98125 end to end with no gap or overlap. The accessors share only Cache and
 * DecryptString, and none of them writes to Cache.
 */
namespace Localization
{
    internal partial class StringTable
    {
        /// <summary>
        /// The first accessor of this group: its second argument, 84827, is where the end-to-end
        /// coverage of this group begins, and every later second argument follows from the third
        /// arguments before it.
        /// </summary>
        public static string CachedString2738()
        {
            // The ?? operator evaluates DecryptString only when Cache[2738] is null; a non-null
            // entry is returned as it is. With a null entry the call is DecryptString(2738, 84827,
            // 12), and 84827 + 12 = 84839 is exactly the second argument of the next accessor.
            return Cache[2738]?? DecryptString(2738, 84827, 12);
        }
        /// <summary>
        /// Each accessor uses one number three times, in its name, as the Cache index and as
        /// DecryptString's first argument; if these drift apart, the cached value and the computed
        /// value would belong to different entries.
        /// </summary>
        public static string CachedString2739()
        {
            // Worked step of the running sum: 84839 + 37 = 84876, which is the second argument
            // used by the accessor for 2740.
            return Cache[2739]?? DecryptString(2739, 84839, 37);
        }
        public static string CachedString2740()
        {
            // 84876 + 44 = 84920 feeds 2741; a change to any third argument here would have to be
            // carried into every later second argument to keep the coverage without gaps.
            return Cache[2740]?? DecryptString(2740, 84876, 44);
        }
        public static string CachedString2741()
        {
            // Nothing here stores DecryptString's result, so while Cache[2741] stays null every
            // call repeats the DecryptString(2741, 84920, 32) call.
            return Cache[2741]?? DecryptString(2741, 84920, 32);
        }
        public static string CachedString2742()
        {
            return Cache[2742]?? DecryptString(2742, 84952, 47);
        }
        public static string CachedString2743()
        {
            return Cache[2743]?? DecryptString(2743, 84999, 26);
        }
        public static string CachedString2744()
        {
            // One of the small third arguments: 85025 + 3 = 85028, so the accessor for 2745 begins
            // only three past this one.
            return Cache[2744]?? DecryptString(2744, 85025, 3);
        }
        public static string CachedString2745()
        {
            // Two equal third arguments in a row (21 and 21) give 85028, 85049 and then 85070 for
            // 2747.
            return Cache[2745]?? DecryptString(2745, 85028, 21);
        }
        public static string CachedString2746()
        {
            return Cache[2746]?? DecryptString(2746, 85049, 21);
        }
        public static string CachedString2747()
        {
            return Cache[2747]?? DecryptString(2747, 85070, 22);
        }
        public static string CachedString2748()
        {
            return Cache[2748]?? DecryptString(2748, 85092, 22);
        }
        public static string CachedString2749()
        {
            return Cache[2749]?? DecryptString(2749, 85114, 16);
        }
        public static string CachedString2750()
        {
            return Cache[2750]?? DecryptString(2750, 85130, 17);
        }
        public static string CachedString2751()
        {
            // 85147 + 15 = 85162 for 2752; the third arguments in this stretch stay between 10 and
            // 19.
            return Cache[2751]?? DecryptString(2751, 85147, 15);
        }
        public static string CachedString2752()
        {
            return Cache[2752]?? DecryptString(2752, 85162, 17);
        }
        public static string CachedString2753()
        {
            return Cache[2753]?? DecryptString(2753, 85179, 13);
        }
        public static string CachedString2754()
        {
            return Cache[2754]?? DecryptString(2754, 85192, 14);
        }
        public static string CachedString2755()
        {
            return Cache[2755]?? DecryptString(2755, 85206, 13);
        }
        public static string CachedString2756()
        {
            return Cache[2756]?? DecryptString(2756, 85219, 14);
        }
        public static string CachedString2757()
        {
            return Cache[2757]?? DecryptString(2757, 85233, 19);
        }
        public static string CachedString2758()
        {
            return Cache[2758]?? DecryptString(2758, 85252, 15);
        }
        public static string CachedString2759()
        {
            return Cache[2759]?? DecryptString(2759, 85267, 11);
        }
        public static string CachedString2760()
        {
            return Cache[2760]?? DecryptString(2760, 85278, 13);
        }
        public static string CachedString2761()
        {
            // 85291 + 30 = 85321, the second argument of 2762, whose own third argument of 10 then
            // gives 85331.
            return Cache[2761]?? DecryptString(2761, 85291, 30);
        }
        public static string CachedString2762()
        {
            return Cache[2762]?? DecryptString(2762, 85321, 10);
        }
        public static string CachedString2763()
        {
            return Cache[2763]?? DecryptString(2763, 85331, 5);
        }
        public static string CachedString2764()
        {
            return Cache[2764]?? DecryptString(2764, 85336, 20);
        }
        public static string CachedString2765()
        {
            return Cache[2765]?? DecryptString(2765, 85356, 21);
        }
        public static string CachedString2766()
        {
            // Starts a run of seven accessors (2766 to 2772) with third argument 36, so their
            // second arguments step by 36: 85377, 85413, 85449, 85485, 85521, 85557, 85593.
            return Cache[2766]?? DecryptString(2766, 85377, 36);
        }
        public static string CachedString2767()
        {
            return Cache[2767]?? DecryptString(2767, 85413, 36);
        }
        public static string CachedString2768()
        {
            return Cache[2768]?? DecryptString(2768, 85449, 36);
        }
        public static string CachedString2769()
        {
            return Cache[2769]?? DecryptString(2769, 85485, 36);
        }
        public static string CachedString2770()
        {
            return Cache[2770]?? DecryptString(2770, 85521, 36);
        }
        public static string CachedString2771()
        {
            return Cache[2771]?? DecryptString(2771, 85557, 36);
        }
        public static string CachedString2772()
        {
            return Cache[2772]?? DecryptString(2772, 85593, 36);
        }
        /// <summary>
        /// Breaks the run of 36s: 2773 starts at 85629 but takes 34, so 2774 starts at 85663 rather
        /// than 85665.
        /// </summary>
        public static string CachedString2773()
        {
            return Cache[2773]?? DecryptString(2773, 85629, 34);
        }
        public static string CachedString2774()
        {
            return Cache[2774]?? DecryptString(2774, 85663, 36);
        }
        public static string CachedString2775()
        {
            return Cache[2775]?? DecryptString(2775, 85699, 36);
        }
        public static string CachedString2776()
        {
            // After 2774 and 2775 return to 36 (85663, 85699), 2776 starts at 85735 and takes 25,
            // giving 85760.
            return Cache[2776]?? DecryptString(2776, 85735, 25);
        }
        public static string CachedString2777()
        {
            return Cache[2777]?? DecryptString(2777, 85760, 24);
        }
        public static string CachedString2778()
        {
            return Cache[2778]?? DecryptString(2778, 85784, 24);
        }
        public static string CachedString2779()
        {
            return Cache[2779]?? DecryptString(2779, 85808, 15);
        }
        public static string CachedString2780()
        {
            // 85823 + 57 = 85880, the second argument of 2781.
            return Cache[2780]?? DecryptString(2780, 85823, 57);
        }
        public static string CachedString2781()
        {
            return Cache[2781]?? DecryptString(2781, 85880, 16);
        }
        public static string CachedString2782()
        {
            return Cache[2782]?? DecryptString(2782, 85896, 14);
        }
        public static string CachedString2783()
        {
            return Cache[2783]?? DecryptString(2783, 85910, 15);
        }
        public static string CachedString2784()
        {
            return Cache[2784]?? DecryptString(2784, 85925, 27);
        }
        public static string CachedString2785()
        {
            return Cache[2785]?? DecryptString(2785, 85952, 19);
        }
        public static string CachedString2786()
        {
            return Cache[2786]?? DecryptString(2786, 85971, 16);
        }
        public static string CachedString2787()
        {
            return Cache[2787]?? DecryptString(2787, 85987, 19);
        }
        public static string CachedString2788()
        {
            return Cache[2788]?? DecryptString(2788, 86006, 16);
        }
        public static string CachedString2789()
        {
            return Cache[2789]?? DecryptString(2789, 86022, 28);
        }
        public static string CachedString2790()
        {
            // 86050 + 41 = 86091, then 2791 adds 46 to reach 86137.
            return Cache[2790]?? DecryptString(2790, 86050, 41);
        }
        public static string CachedString2791()
        {
            return Cache[2791]?? DecryptString(2791, 86091, 46);
        }
        public static string CachedString2792()
        {
            return Cache[2792]?? DecryptString(2792, 86137, 12);
        }
        public static string CachedString2793()
        {
            return Cache[2793]?? DecryptString(2793, 86149, 9);
        }
        public static string CachedString2794()
        {
            return Cache[2794]?? DecryptString(2794, 86158, 56);
        }
        public static string CachedString2795()
        {
            return Cache[2795]?? DecryptString(2795, 86214, 43);
        }
        public static string CachedString2796()
        {
            return Cache[2796]?? DecryptString(2796, 86257, 46);
        }
        public static string CachedString2797()
        {
            // A third argument of 3 again: 86303 + 3 = 86306 for 2798.
            return Cache[2797]?? DecryptString(2797, 86303, 3);
        }
        public static string CachedString2798()
        {
            return Cache[2798]?? DecryptString(2798, 86306, 7);
        }
        public static string CachedString2799()
        {
            return Cache[2799]?? DecryptString(2799, 86313, 52);
        }
        public static string CachedString2800()
        {
            return Cache[2800]?? DecryptString(2800, 86365, 5);
        }
        public static string CachedString2801()
        {
            return Cache[2801]?? DecryptString(2801, 86370, 50);
        }
        public static string CachedString2802()
        {
            return Cache[2802]?? DecryptString(2802, 86420, 7);
        }
        public static string CachedString2803()
        {
            return Cache[2803]?? DecryptString(2803, 86427, 53);
        }
        public static string CachedString2804()
        {
            // Third argument 2: 86480 + 2 = 86482, the start used by 2805.
            return Cache[2804]?? DecryptString(2804, 86480, 2);
        }
        public static string CachedString2805()
        {
            return Cache[2805]?? DecryptString(2805, 86482, 43);
        }
        public static string CachedString2806()
        {
            return Cache[2806]?? DecryptString(2806, 86525, 10);
        }
        public static string CachedString2807()
        {
            return Cache[2807]?? DecryptString(2807, 86535, 8);
        }
        public static string CachedString2808()
        {
            return Cache[2808]?? DecryptString(2808, 86543, 11);
        }
        public static string CachedString2809()
        {
            return Cache[2809]?? DecryptString(2809, 86554, 18);
        }
        public static string CachedString2810()
        {
            // Another pair of 2 and 3 back to back: 86572 + 2 = 86574, then 86574 + 3 = 86577 for
            // 2812.
            return Cache[2810]?? DecryptString(2810, 86572, 2);
        }
        public static string CachedString2811()
        {
            return Cache[2811]?? DecryptString(2811, 86574, 3);
        }
        public static string CachedString2812()
        {
            return Cache[2812]?? DecryptString(2812, 86577, 10);
        }
        public static string CachedString2813()
        {
            return Cache[2813]?? DecryptString(2813, 86587, 7);
        }
        public static string CachedString2814()
        {
            return Cache[2814]?? DecryptString(2814, 86594, 10);
        }
        public static string CachedString2815()
        {
            return Cache[2815]?? DecryptString(2815, 86604, 20);
        }
        public static string CachedString2816()
        {
            // 86624 + 90 = 86714, the second argument of 2817.
            return Cache[2816]?? DecryptString(2816, 86624, 90);
        }
        public static string CachedString2817()
        {
            return Cache[2817]?? DecryptString(2817, 86714, 8);
        }
        public static string CachedString2818()
        {
            return Cache[2818]?? DecryptString(2818, 86722, 11);
        }
        public static string CachedString2819()
        {
            return Cache[2819]?? DecryptString(2819, 86733, 9);
        }
        public static string CachedString2820()
        {
            return Cache[2820]?? DecryptString(2820, 86742, 20);
        }
        public static string CachedString2821()
        {
            return Cache[2821]?? DecryptString(2821, 86762, 9);
        }
        public static string CachedString2822()
        {
            return Cache[2822]?? DecryptString(2822, 86771, 12);
        }
        public static string CachedString2823()
        {
            // 86783 + 76 = 86859 for 2824; lookups still go through Cache first, whatever the size
            // of the third argument.
            return Cache[2823]?? DecryptString(2823, 86783, 76);
        }
        public static string CachedString2824()
        {
            return Cache[2824]?? DecryptString(2824, 86859, 35);
        }
        public static string CachedString2825()
        {
            return Cache[2825]?? DecryptString(2825, 86894, 61);
        }
        public static string CachedString2826()
        {
            return Cache[2826]?? DecryptString(2826, 86955, 55);
        }
        public static string CachedString2827()
        {
            return Cache[2827]?? DecryptString(2827, 87010, 25);
        }
        public static string CachedString2828()
        {
            return Cache[2828]?? DecryptString(2828, 87035, 2);
        }
        public static string CachedString2829()
        {
            // 87037 + 98 = 87135, which 2830 uses; just before, 2828 took only 2 (87035 to 87037).
            return Cache[2829]?? DecryptString(2829, 87037, 98);
        }
        public static string CachedString2830()
        {
            return Cache[2830]?? DecryptString(2830, 87135, 35);
        }
        public static string CachedString2831()
        {
            return Cache[2831]?? DecryptString(2831, 87170, 3);
        }
        public static string CachedString2832()
        {
            return Cache[2832]?? DecryptString(2832, 87173, 34);
        }
        public static string CachedString2833()
        {
            return Cache[2833]?? DecryptString(2833, 87207, 6);
        }
        public static string CachedString2834()
        {
            // Three larger third arguments follow one another: 87213 + 113 = 87326, 87326 + 131 =
            // 87457, 87457 + 92 = 87549.
            return Cache[2834]?? DecryptString(2834, 87213, 113);
        }
        public static string CachedString2835()
        {
            return Cache[2835]?? DecryptString(2835, 87326, 131);
        }
        public static string CachedString2836()
        {
            return Cache[2836]?? DecryptString(2836, 87457, 92);
        }
        public static string CachedString2837()
        {
            return Cache[2837]?? DecryptString(2837, 87549, 104);
        }
        public static string CachedString2838()
        {
            return Cache[2838]?? DecryptString(2838, 87653, 4);
        }
        public static string CachedString2839()
        {
            // 87657 + 153 = 87810, then 2840 adds 118 to reach 87928 and 2841 adds 134 to reach
            // 88062.
            return Cache[2839]?? DecryptString(2839, 87657, 153);
        }
        public static string CachedString2840()
        {
            return Cache[2840]?? DecryptString(2840, 87810, 118);
        }
        public static string CachedString2841()
        {
            return Cache[2841]?? DecryptString(2841, 87928, 134);
        }
        public static string CachedString2842()
        {
            return Cache[2842]?? DecryptString(2842, 88062, 7);
        }
        public static string CachedString2843()
        {
            return Cache[2843]?? DecryptString(2843, 88069, 98);
        }
        public static string CachedString2844()
        {
            return Cache[2844]?? DecryptString(2844, 88167, 11);
        }
        public static string CachedString2845()
        {
            return Cache[2845]?? DecryptString(2845, 88178, 73);
        }
        public static string CachedString2846()
        {
            return Cache[2846]?? DecryptString(2846, 88251, 54);
        }
        public static string CachedString2847()
        {
            return Cache[2847]?? DecryptString(2847, 88305, 57);
        }
        public static string CachedString2848()
        {
            // 88362 + 118 = 88480, the start of 2849, which takes 6.
            return Cache[2848]?? DecryptString(2848, 88362, 118);
        }
        public static string CachedString2849()
        {
            return Cache[2849]?? DecryptString(2849, 88480, 6);
        }
        public static string CachedString2850()
        {
            return Cache[2850]?? DecryptString(2850, 88486, 59);
        }
        public static string CachedString2851()
        {
            return Cache[2851]?? DecryptString(2851, 88545, 59);
        }
        public static string CachedString2852()
        {
            // 88604 + 117 = 88721 for 2853.
            return Cache[2852]?? DecryptString(2852, 88604, 117);
        }
        public static string CachedString2853()
        {
            return Cache[2853]?? DecryptString(2853, 88721, 10);
        }
        public static string CachedString2854()
        {
            return Cache[2854]?? DecryptString(2854, 88731, 44);
        }
        public static string CachedString2855()
        {
            return Cache[2855]?? DecryptString(2855, 88775, 40);
        }
        public static string CachedString2856()
        {
            return Cache[2856]?? DecryptString(2856, 88815, 58);
        }
        public static string CachedString2857()
        {
            return Cache[2857]?? DecryptString(2857, 88873, 69);
        }
        public static string CachedString2858()
        {
            return Cache[2858]?? DecryptString(2858, 88942, 13);
        }
        public static string CachedString2859()
        {
            // The smallest third argument in this group: 88955 + 1 = 88956, which 2860 uses.
            return Cache[2859]?? DecryptString(2859, 88955, 1);
        }
        public static string CachedString2860()
        {
            return Cache[2860]?? DecryptString(2860, 88956, 4);
        }
        public static string CachedString2861()
        {
            // 88960 + 151 = 89111, then 2862 adds 87 to reach 89198.
            return Cache[2861]?? DecryptString(2861, 88960, 151);
        }
        public static string CachedString2862()
        {
            return Cache[2862]?? DecryptString(2862, 89111, 87);
        }
        public static string CachedString2863()
        {
            // The largest third argument in this group: 89198 + 596 = 89794, the second argument
            // of 2864.
            return Cache[2863]?? DecryptString(2863, 89198, 596);
        }
        public static string CachedString2864()
        {
            return Cache[2864]?? DecryptString(2864, 89794, 21);
        }
        public static string CachedString2865()
        {
            return Cache[2865]?? DecryptString(2865, 89815, 40);
        }
        public static string CachedString2866()
        {
            return Cache[2866]?? DecryptString(2866, 89855, 12);
        }
        public static string CachedString2867()
        {
            return Cache[2867]?? DecryptString(2867, 89867, 37);
        }
        public static string CachedString2868()
        {
            return Cache[2868]?? DecryptString(2868, 89904, 14);
        }
        public static string CachedString2869()
        {
            return Cache[2869]?? DecryptString(2869, 89918, 31);
        }
        public static string CachedString2870()
        {
            return Cache[2870]?? DecryptString(2870, 89949, 39);
        }
        public static string CachedString2871()
        {
            return Cache[2871]?? DecryptString(2871, 89988, 31);
        }
        public static string CachedString2872()
        {
            return Cache[2872]?? DecryptString(2872, 90019, 40);
        }
        public static string CachedString2873()
        {
            return Cache[2873]?? DecryptString(2873, 90059, 22);
        }
        public static string CachedString2874()
        {
            return Cache[2874]?? DecryptString(2874, 90081, 40);
        }
        /// <summary>
        /// 90081 + 40 = 90121 for 2875; 2872 and 2874 also take 40 but start 62 apart, because 2873
        /// takes 22 between them.
        /// </summary>
        public static string CachedString2875()
        {
            return Cache[2875]?? DecryptString(2875, 90121, 43);
        }
        public static string CachedString2876()
        {
            return Cache[2876]?? DecryptString(2876, 90164, 39);
        }
        public static string CachedString2877()
        {
            return Cache[2877]?? DecryptString(2877, 90203, 28);
        }
        public static string CachedString2878()
        {
            return Cache[2878]?? DecryptString(2878, 90231, 5);
        }
        public static string CachedString2879()
        {
            return Cache[2879]?? DecryptString(2879, 90236, 29);
        }
        public static string CachedString2880()
        {
            return Cache[2880]?? DecryptString(2880, 90265, 7);
        }
        public static string CachedString2881()
        {
            return Cache[2881]?? DecryptString(2881, 90272, 47);
        }
        public static string CachedString2882()
        {
            return Cache[2882]?? DecryptString(2882, 90319, 10);
        }
        public static string CachedString2883()
        {
            return Cache[2883]?? DecryptString(2883, 90329, 7);
        }
        public static string CachedString2884()
        {
            return Cache[2884]?? DecryptString(2884, 90336, 3);
        }
        public static string CachedString2885()
        {
            return Cache[2885]?? DecryptString(2885, 90339, 28);
        }
        public static string CachedString2886()
        {
            return Cache[2886]?? DecryptString(2886, 90367, 18);
        }
        public static string CachedString2887()
        {
            return Cache[2887]?? DecryptString(2887, 90385, 30);
        }
        public static string CachedString2888()
        {
            return Cache[2888]?? DecryptString(2888, 90415, 21);
        }
        public static string CachedString2889()
        {
            return Cache[2889]?? DecryptString(2889, 90436, 6);
        }
        public static string CachedString2890()
        {
            return Cache[2890]?? DecryptString(2890, 90442, 10);
        }
        public static string CachedString2891()
        {
            // 90452 + 66 = 90518 for 2892.
            return Cache[2891]?? DecryptString(2891, 90452, 66);
        }
        public static string CachedString2892()
        {
            return Cache[2892]?? DecryptString(2892, 90518, 34);
        }
        public static string CachedString2893()
        {
            return Cache[2893]?? DecryptString(2893, 90552, 16);
        }
        public static string CachedString2894()
        {
            return Cache[2894]?? DecryptString(2894, 90568, 13);
        }
        public static string CachedString2895()
        {
            return Cache[2895]?? DecryptString(2895, 90581, 11);
        }
        public static string CachedString2896()
        {
            // 90592 + 2 = 90594, the start of 2897.
            return Cache[2896]?? DecryptString(2896, 90592, 2);
        }
        public static string CachedString2897()
        {
            return Cache[2897]?? DecryptString(2897, 90594, 34);
        }
        public static string CachedString2898()
        {
            return Cache[2898]?? DecryptString(2898, 90628, 11);
        }
        public static string CachedString2899()
        {
            return Cache[2899]?? DecryptString(2899, 90639, 12);
        }
        public static string CachedString2900()
        {
            return Cache[2900]?? DecryptString(2900, 90651, 9);
        }
        public static string CachedString2901()
        {
            return Cache[2901]?? DecryptString(2901, 90660, 31);
        }
        public static string CachedString2902()
        {
            // 90691 + 127 = 90818, after which 2903 and 2904 each take 32 (90818, 90850, 90882).
            return Cache[2902]?? DecryptString(2902, 90691, 127);
        }
        public static string CachedString2903()
        {
            return Cache[2903]?? DecryptString(2903, 90818, 32);
        }
        public static string CachedString2904()
        {
            return Cache[2904]?? DecryptString(2904, 90850, 32);
        }
        public static string CachedString2905()
        {
            return Cache[2905]?? DecryptString(2905, 90882, 36);
        }
        public static string CachedString2906()
        {
            return Cache[2906]?? DecryptString(2906, 90918, 36);
        }
        /// <summary>
        /// 2905, 2906, 2908 and 2909 take 36, but 2907 takes 12 at 90954, so 2908 starts at 90966.
        /// </summary>
        public static string CachedString2907()
        {
            return Cache[2907]?? DecryptString(2907, 90954, 12);
        }
        public static string CachedString2908()
        {
            return Cache[2908]?? DecryptString(2908, 90966, 36);
        }
        public static string CachedString2909()
        {
            return Cache[2909]?? DecryptString(2909, 91002, 36);
        }
        public static string CachedString2910()
        {
            // 91038 + 67 = 91105, then 2911 adds 57 to reach 91162.
            return Cache[2910]?? DecryptString(2910, 91038, 67);
        }
        public static string CachedString2911()
        {
            return Cache[2911]?? DecryptString(2911, 91105, 57);
        }
        public static string CachedString2912()
        {
            return Cache[2912]?? DecryptString(2912, 91162, 18);
        }
        public static string CachedString2913()
        {
            return Cache[2913]?? DecryptString(2913, 91180, 8);
        }
        public static string CachedString2914()
        {
            return Cache[2914]?? DecryptString(2914, 91188, 9);
        }
        public static string CachedString2915()
        {
            return Cache[2915]?? DecryptString(2915, 91197, 5);
        }
        public static string CachedString2916()
        {
            return Cache[2916]?? DecryptString(2916, 91202, 9);
        }
        public static string CachedString2917()
        {
            return Cache[2917]?? DecryptString(2917, 91211, 9);
        }
        public static string CachedString2918()
        {
            return Cache[2918]?? DecryptString(2918, 91220, 10);
        }
        public static string CachedString2919()
        {
            return Cache[2919]?? DecryptString(2919, 91230, 12);
        }
        public static string CachedString2920()
        {
            return Cache[2920]?? DecryptString(2920, 91242, 28);
        }
        public static string CachedString2921()
        {
            return Cache[2921]?? DecryptString(2921, 91270, 28);
        }
        public static string CachedString2922()
        {
            // 91298 + 130 = 91428; 2920 and 2921 before it each took 28 (91242, 91270, 91298).
            return Cache[2922]?? DecryptString(2922, 91298, 130);
        }
        public static string CachedString2923()
        {
            return Cache[2923]?? DecryptString(2923, 91428, 20);
        }
        public static string CachedString2924()
        {
            return Cache[2924]?? DecryptString(2924, 91448, 25);
        }
        public static string CachedString2925()
        {
            return Cache[2925]?? DecryptString(2925, 91473, 6);
        }
        public static string CachedString2926()
        {
            return Cache[2926]?? DecryptString(2926, 91479, 5);
        }
        public static string CachedString2927()
        {
            return Cache[2927]?? DecryptString(2927, 91484, 24);
        }
        public static string CachedString2928()
        {
            return Cache[2928]?? DecryptString(2928, 91508, 23);
        }
        public static string CachedString2929()
        {
            return Cache[2929]?? DecryptString(2929, 91531, 8);
        }
        public static string CachedString2930()
        {
            return Cache[2930]?? DecryptString(2930, 91539, 37);
        }
        public static string CachedString2931()
        {
            return Cache[2931]?? DecryptString(2931, 91576, 52);
        }
        public static string CachedString2932()
        {
            return Cache[2932]?? DecryptString(2932, 91628, 53);
        }
        public static string CachedString2933()
        {
            return Cache[2933]?? DecryptString(2933, 91681, 50);
        }
        public static string CachedString2934()
        {
            return Cache[2934]?? DecryptString(2934, 91731, 48);
        }
        public static string CachedString2935()
        {
            // 91779 + 73 = 91852 for 2936.
            return Cache[2935]?? DecryptString(2935, 91779, 73);
        }
        public static string CachedString2936()
        {
            return Cache[2936]?? DecryptString(2936, 91852, 26);
        }
        public static string CachedString2937()
        {
            return Cache[2937]?? DecryptString(2937, 91878, 50);
        }
        public static string CachedString2938()
        {
            return Cache[2938]?? DecryptString(2938, 91928, 9);
        }
        public static string CachedString2939()
        {
            return Cache[2939]?? DecryptString(2939, 91937, 22);
        }
        public static string CachedString2940()
        {
            return Cache[2940]?? DecryptString(2940, 91959, 27);
        }
        public static string CachedString2941()
        {
            // 91986 + 75 = 92061, the start of 2942, which takes 3.
            return Cache[2941]?? DecryptString(2941, 91986, 75);
        }
        public static string CachedString2942()
        {
            return Cache[2942]?? DecryptString(2942, 92061, 3);
        }
        public static string CachedString2943()
        {
            return Cache[2943]?? DecryptString(2943, 92064, 23);
        }
        public static string CachedString2944()
        {
            return Cache[2944]?? DecryptString(2944, 92087, 35);
        }
        public static string CachedString2945()
        {
            return Cache[2945]?? DecryptString(2945, 92122, 26);
        }
        public static string CachedString2946()
        {
            return Cache[2946]?? DecryptString(2946, 92148, 32);
        }
        public static string CachedString2947()
        {
            // 92180 + 62 = 92242, then 2948 adds 56 to reach 92298.
            return Cache[2947]?? DecryptString(2947, 92180, 62);
        }
        public static string CachedString2948()
        {
            return Cache[2948]?? DecryptString(2948, 92242, 56);
        }
        public static string CachedString2949()
        {
            return Cache[2949]?? DecryptString(2949, 92298, 24);
        }
        public static string CachedString2950()
        {
            return Cache[2950]?? DecryptString(2950, 92322, 43);
        }
        public static string CachedString2951()
        {
            return Cache[2951]?? DecryptString(2951, 92365, 7);
        }
        public static string CachedString2952()
        {
            return Cache[2952]?? DecryptString(2952, 92372, 13);
        }
        public static string CachedString2953()
        {
            return Cache[2953]?? DecryptString(2953, 92385, 4);
        }
        public static string CachedString2954()
        {
            return Cache[2954]?? DecryptString(2954, 92389, 5);
        }
        public static string CachedString2955()
        {
            // 92394 + 2 = 92396 for 2956.
            return Cache[2955]?? DecryptString(2955, 92394, 2);
        }
        public static string CachedString2956()
        {
            return Cache[2956]?? DecryptString(2956, 92396, 34);
        }
        public static string CachedString2957()
        {
            return Cache[2957]?? DecryptString(2957, 92430, 24);
        }
        public static string CachedString2958()
        {
            return Cache[2958]?? DecryptString(2958, 92454, 11);
        }
        public static string CachedString2959()
        {
            return Cache[2959]?? DecryptString(2959, 92465, 6);
        }
        public static string CachedString2960()
        {
            return Cache[2960]?? DecryptString(2960, 92471, 6);
        }
        public static string CachedString2961()
        {
            return Cache[2961]?? DecryptString(2961, 92477, 20);
        }
        public static string CachedString2962()
        {
            return Cache[2962]?? DecryptString(2962, 92497, 54);
        }
        public static string CachedString2963()
        {
            // 92551 + 188 = 92739, the start of 2964.
            return Cache[2963]?? DecryptString(2963, 92551, 188);
        }
        public static string CachedString2964()
        {
            // 92739 + 342 = 93081 for 2965, the second largest third argument in this group after
            // 2863's 596.
            return Cache[2964]?? DecryptString(2964, 92739, 342);
        }
        public static string CachedString2965()
        {
            return Cache[2965]?? DecryptString(2965, 93081, 80);
        }
        public static string CachedString2966()
        {
            return Cache[2966]?? DecryptString(2966, 93161, 19);
        }
        public static string CachedString2967()
        {
            return Cache[2967]?? DecryptString(2967, 93180, 81);
        }
        public static string CachedString2968()
        {
            // 93261 + 140 = 93401, then 2969 and 2970 take 10 each (93401, 93411, 93421).
            return Cache[2968]?? DecryptString(2968, 93261, 140);
        }
        public static string CachedString2969()
        {
            return Cache[2969]?? DecryptString(2969, 93401, 10);
        }
        public static string CachedString2970()
        {
            return Cache[2970]?? DecryptString(2970, 93411, 10);
        }
        public static string CachedString2971()
        {
            // 93421 + 225 = 93646 for 2972.
            return Cache[2971]?? DecryptString(2971, 93421, 225);
        }
        public static string CachedString2972()
        {
            return Cache[2972]?? DecryptString(2972, 93646, 16);
        }
        public static string CachedString2973()
        {
            return Cache[2973]?? DecryptString(2973, 93662, 25);
        }
        public static string CachedString2974()
        {
            return Cache[2974]?? DecryptString(2974, 93687, 18);
        }
        public static string CachedString2975()
        {
            return Cache[2975]?? DecryptString(2975, 93705, 44);
        }
        public static string CachedString2976()
        {
            return Cache[2976]?? DecryptString(2976, 93749, 45);
        }
        public static string CachedString2977()
        {
            return Cache[2977]?? DecryptString(2977, 93794, 45);
        }
        public static string CachedString2978()
        {
            return Cache[2978]?? DecryptString(2978, 93839, 41);
        }
        public static string CachedString2979()
        {
            return Cache[2979]?? DecryptString(2979, 93880, 18);
        }
        public static string CachedString2980()
        {
            return Cache[2980]?? DecryptString(2980, 93898, 12);
        }
        public static string CachedString2981()
        {
            return Cache[2981]?? DecryptString(2981, 93910, 16);
        }
        public static string CachedString2982()
        {
            return Cache[2982]?? DecryptString(2982, 93926, 45);
        }
        public static string CachedString2983()
        {
            // 93971 + 365 = 94336 for 2984.
            return Cache[2983]?? DecryptString(2983, 93971, 365);
        }
        public static string CachedString2984()
        {
            return Cache[2984]?? DecryptString(2984, 94336, 13);
        }
        public static string CachedString2985()
        {
            return Cache[2985]?? DecryptString(2985, 94349, 21);
        }
        public static string CachedString2986()
        {
            return Cache[2986]?? DecryptString(2986, 94370, 6);
        }
        public static string CachedString2987()
        {
            return Cache[2987]?? DecryptString(2987, 94376, 16);
        }
        public static string CachedString2988()
        {
            return Cache[2988]?? DecryptString(2988, 94392, 52);
        }
        public static string CachedString2989()
        {
            // 94444 + 286 = 94730, then 2990 and 2991 take 19 each (94730, 94749, 94768).
            return Cache[2989]?? DecryptString(2989, 94444, 286);
        }
        public static string CachedString2990()
        {
            return Cache[2990]?? DecryptString(2990, 94730, 19);
        }
        public static string CachedString2991()
        {
            return Cache[2991]?? DecryptString(2991, 94749, 19);
        }
        public static string CachedString2992()
        {
            return Cache[2992]?? DecryptString(2992, 94768, 78);
        }
        public static string CachedString2993()
        {
            return Cache[2993]?? DecryptString(2993, 94846, 18);
        }
        public static string CachedString2994()
        {
            return Cache[2994]?? DecryptString(2994, 94864, 53);
        }
        public static string CachedString2995()
        {
            return Cache[2995]?? DecryptString(2995, 94917, 34);
        }
        public static string CachedString2996()
        {
            return Cache[2996]?? DecryptString(2996, 94951, 50);
        }
        public static string CachedString2997()
        {
            return Cache[2997]?? DecryptString(2997, 95001, 49);
        }
        public static string CachedString2998()
        {
            return Cache[2998]?? DecryptString(2998, 95050, 46);
        }
        public static string CachedString2999()
        {
            return Cache[2999]?? DecryptString(2999, 95096, 49);
        }
        public static string CachedString3000()
        {
            return Cache[3000]?? DecryptString(3000, 95145, 57);
        }
        public static string CachedString3001()
        {
            return Cache[3001]?? DecryptString(3001, 95202, 53);
        }
        public static string CachedString3002()
        {
            return Cache[3002]?? DecryptString(3002, 95255, 56);
        }
        public static string CachedString3003()
        {
            return Cache[3003]?? DecryptString(3003, 95311, 51);
        }
        public static string CachedString3004()
        {
            // 95362 + 91 = 95453 for 3005.
            return Cache[3004]?? DecryptString(3004, 95362, 91);
        }
        public static string CachedString3005()
        {
            return Cache[3005]?? DecryptString(3005, 95453, 47);
        }
        public static string CachedString3006()
        {
            return Cache[3006]?? DecryptString(3006, 95500, 98);
        }
        public static string CachedString3007()
        {
            return Cache[3007]?? DecryptString(3007, 95598, 56);
        }
        public static string CachedString3008()
        {
            // 95654 + 115 = 95769; from 3004 to 3019 the third arguments alternate between about
            // 50 and above 90.
            return Cache[3008]?? DecryptString(3008, 95654, 115);
        }
        public static string CachedString3009()
        {
            return Cache[3009]?? DecryptString(3009, 95769, 56);
        }
        public static string CachedString3010()
        {
            return Cache[3010]?? DecryptString(3010, 95825, 113);
        }
        public static string CachedString3011()
        {
            return Cache[3011]?? DecryptString(3011, 95938, 59);
        }
        public static string CachedString3012()
        {
            // 95997 + 122 = 96119 for 3013.
            return Cache[3012]?? DecryptString(3012, 95997, 122);
        }
        public static string CachedString3013()
        {
            return Cache[3013]?? DecryptString(3013, 96119, 53);
        }
        public static string CachedString3014()
        {
            return Cache[3014]?? DecryptString(3014, 96172, 60);
        }
        public static string CachedString3015()
        {
            return Cache[3015]?? DecryptString(3015, 96232, 55);
        }
        public static string CachedString3016()
        {
            return Cache[3016]?? DecryptString(3016, 96287, 99);
        }
        public static string CachedString3017()
        {
            return Cache[3017]?? DecryptString(3017, 96386, 105);
        }
        public static string CachedString3018()
        {
            return Cache[3018]?? DecryptString(3018, 96491, 49);
        }
        public static string CachedString3019()
        {
            // 96540 + 123 = 96663, the start of 3020.
            return Cache[3019]?? DecryptString(3019, 96540, 123);
        }
        public static string CachedString3020()
        {
            return Cache[3020]?? DecryptString(3020, 96663, 53);
        }
        public static string CachedString3021()
        {
            return Cache[3021]?? DecryptString(3021, 96716, 49);
        }
        public static string CachedString3022()
        {
            return Cache[3022]?? DecryptString(3022, 96765, 49);
        }
        public static string CachedString3023()
        {
            return Cache[3023]?? DecryptString(3023, 96814, 53);
        }
        public static string CachedString3024()
        {
            return Cache[3024]?? DecryptString(3024, 96867, 51);
        }
        public static string CachedString3025()
        {
            return Cache[3025]?? DecryptString(3025, 96918, 47);
        }
        public static string CachedString3026()
        {
            return Cache[3026]?? DecryptString(3026, 96965, 56);
        }
        public static string CachedString3027()
        {
            return Cache[3027]?? DecryptString(3027, 97021, 56);
        }
        public static string CachedString3028()
        {
            return Cache[3028]?? DecryptString(3028, 97077, 59);
        }
        public static string CachedString3029()
        {
            return Cache[3029]?? DecryptString(3029, 97136, 53);
        }
        public static string CachedString3030()
        {
            return Cache[3030]?? DecryptString(3030, 97189, 55);
        }
        public static string CachedString3031()
        {
            return Cache[3031]?? DecryptString(3031, 97244, 49);
        }
        public static string CachedString3032()
        {
            return Cache[3032]?? DecryptString(3032, 97293, 53);
        }
        public static string CachedString3033()
        {
            // 97346 + 37 = 97383, after which the third arguments fall to the 9 to 25 range
            // through 3059.
            return Cache[3033]?? DecryptString(3033, 97346, 37);
        }
        public static string CachedString3034()
        {
            return Cache[3034]?? DecryptString(3034, 97383, 18);
        }
        public static string CachedString3035()
        {
            return Cache[3035]?? DecryptString(3035, 97401, 25);
        }
        public static string CachedString3036()
        {
            return Cache[3036]?? DecryptString(3036, 97426, 10);
        }
        public static string CachedString3037()
        {
            return Cache[3037]?? DecryptString(3037, 97436, 13);
        }
        public static string CachedString3038()
        {
            return Cache[3038]?? DecryptString(3038, 97449, 11);
        }
        public static string CachedString3039()
        {
            return Cache[3039]?? DecryptString(3039, 97460, 15);
        }
        public static string CachedString3040()
        {
            return Cache[3040]?? DecryptString(3040, 97475, 12);
        }
        public static string CachedString3041()
        {
            return Cache[3041]?? DecryptString(3041, 97487, 13);
        }
        public static string CachedString3042()
        {
            return Cache[3042]?? DecryptString(3042, 97500, 13);
        }
        public static string CachedString3043()
        {
            return Cache[3043]?? DecryptString(3043, 97513, 17);
        }
        public static string CachedString3044()
        {
            // 97530 + 9 = 97539 for 3045, the smallest third argument between 3034 and 3069.
            return Cache[3044]?? DecryptString(3044, 97530, 9);
        }
        public static string CachedString3045()
        {
            return Cache[3045]?? DecryptString(3045, 97539, 13);
        }
        public static string CachedString3046()
        {
            return Cache[3046]?? DecryptString(3046, 97552, 17);
        }
        public static string CachedString3047()
        {
            return Cache[3047]?? DecryptString(3047, 97569, 13);
        }
        public static string CachedString3048()
        {
            return Cache[3048]?? DecryptString(3048, 97582, 11);
        }
        public static string CachedString3049()
        {
            return Cache[3049]?? DecryptString(3049, 97593, 12);
        }
        public static string CachedString3050()
        {
            return Cache[3050]?? DecryptString(3050, 97605, 15);
        }
        public static string CachedString3051()
        {
            return Cache[3051]?? DecryptString(3051, 97620, 22);
        }
        public static string CachedString3052()
        {
            return Cache[3052]?? DecryptString(3052, 97642, 18);
        }
        public static string CachedString3053()
        {
            return Cache[3053]?? DecryptString(3053, 97660, 15);
        }
        public static string CachedString3054()
        {
            return Cache[3054]?? DecryptString(3054, 97675, 21);
        }
        public static string CachedString3055()
        {
            return Cache[3055]?? DecryptString(3055, 97696, 17);
        }
        public static string CachedString3056()
        {
            return Cache[3056]?? DecryptString(3056, 97713, 22);
        }
        public static string CachedString3057()
        {
            return Cache[3057]?? DecryptString(3057, 97735, 24);
        }
        public static string CachedString3058()
        {
            return Cache[3058]?? DecryptString(3058, 97759, 15);
        }
        public static string CachedString3059()
        {
            return Cache[3059]?? DecryptString(3059, 97774, 16);
        }
        public static string CachedString3060()
        {
            return Cache[3060]?? DecryptString(3060, 97790, 29);
        }
        public static string CachedString3061()
        {
            return Cache[3061]?? DecryptString(3061, 97819, 31);
        }
        public static string CachedString3062()
        {
            // 97850 + 50 = 97900 for 3063.
            return Cache[3062]?? DecryptString(3062, 97850, 50);
        }
        public static string CachedString3063()
        {
            return Cache[3063]?? DecryptString(3063, 97900, 25);
        }
        public static string CachedString3064()
        {
            return Cache[3064]?? DecryptString(3064, 97925, 16);
        }
        public static string CachedString3065()
        {
            return Cache[3065]?? DecryptString(3065, 97941, 11);
        }
        public static string CachedString3066()
        {
            return Cache[3066]?? DecryptString(3066, 97952, 32);
        }
        public static string CachedString3067()
        {
            return Cache[3067]?? DecryptString(3067, 97984, 29);
        }
        public static string CachedString3068()
        {
            return Cache[3068]?? DecryptString(3068, 98013, 52);
        }
        public static string CachedString3069()
        {
            // The last accessor: 98065 + 60 = 98125 closes the span. 98125 - 84827 = 13298, which
            // is the sum of all 332 third arguments from 2738 to 3069.
            return Cache[3069]?? DecryptString(3069, 98065, 60);
        }
    }
}
