#pragma warning disable 1591

namespace App.Resources
{
    public partial class Resource
    {

        /// <summary>
        /// Holds integer identifiers for string resources as public static fields. Each field is a
        /// mutable int, not a const, so callers read its value at run time rather than having it
        /// copied into their own code at build time. That lets the static constructor below replace
        /// the values after the build. Declaration order does not follow numeric order. For
        /// example, ResourceId070 to ResourceId074 hold 2131165263 to 2131165267, yet ResourceId075
        /// holds the lower 2131165259. Do not assume that neighbouring names hold consecutive
        /// numbers, or that a name's position says anything about its value.
        /// </summary>
        public class StringIds
        {
            
            // aapt resource value: 0x7f070196
            public static int ResourceId001 = 2131165190;
            
            // aapt resource value: 0x7f070197
            public static int ResourceId002 = 2131165191;
            
            // aapt resource value: 0x7f070198
            public static int ResourceId003 = 2131165192;
            
            // aapt resource value: 0x7f070199
            public static int ResourceId004 = 2131165193;
            
            // aapt resource value: 0x7f07019a
            public static int ResourceId005 = 2131165194;
            
            // aapt resource value: 0x7f07019b
            public static int ResourceId006 = 2131165195;
            
            // aapt resource value: 0x7f07019c
            public static int ResourceId007 = 2131165196;
            
            // aapt resource value: 0x7f07019d
            public static int ResourceId008 = 2131165197;
            
            // aapt resource value: 0x7f07019e
            public static int ResourceId009 = 2131165198;
            
            // aapt resource value: 0x7f07019f
            public static int ResourceId010 = 2131165199;
            
            // aapt resource value: 0x7f0701a0
            public static int ResourceId011 = 2131165200;
            
            // aapt resource value: 0x7f0701a1
            public static int ResourceId012 = 2131165201;
            
            // aapt resource value: 0x7f0701a2
            public static int ResourceId013 = 2131165202;
            
            // aapt resource value: 0x7f0701a3
            public static int ResourceId014 = 2131165203;
            
            // aapt resource value: 0x7f0701a4
            public static int ResourceId015 = 2131165204;
            
            // aapt resource value: 0x7f0701a5
            public static int ResourceId016 = 2131165205;
            
            // aapt resource value: 0x7f0701a6
            public static int ResourceId017 = 2131165206;
            
            // aapt resource value: 0x7f0701a7
            public static int ResourceId018 = 2131165207;
            
            // aapt resource value: 0x7f0701a8
            public static int ResourceId019 = 2131165208;
            
            // aapt resource value: 0x7f0701a9
            public static int ResourceId020 = 2131165209;
            
            // aapt resource value: 0x7f0701aa
            public static int ResourceId021 = 2131165210;
            
            // aapt resource value: 0x7f0701ab
            public static int ResourceId022 = 2131165211;
            
            // aapt resource value: 0x7f0701ac
            public static int ResourceId023 = 2131165212;
            
            // aapt resource value: 0x7f0701ad
            public static int ResourceId024 = 2131165213;
            
            // aapt resource value: 0x7f0701ae
            public static int ResourceId025 = 2131165214;
            
            // aapt resource value: 0x7f0701af
            public static int ResourceId026 = 2131165215;
            
            // aapt resource value: 0x7f0701b0
            public static int ResourceId027 = 2131165216;
            
            // aapt resource value: 0x7f0701b1
            public static int ResourceId028 = 2131165217;
            
            // aapt resource value: 0x7f0701b2
            public static int ResourceId029 = 2131165218;
            
            // aapt resource value: 0x7f0701b3
            public static int ResourceId030 = 2131165219;
            
            // aapt resource value: 0x7f0701b4
            public static int ResourceId031 = 2131165220;
            
            // aapt resource value: 0x7f0701b5
            public static int ResourceId032 = 2131165221;
            
            // aapt resource value: 0x7f0701b6
            public static int ResourceId033 = 2131165222;
            
            // aapt resource value: 0x7f0701b7
            public static int ResourceId034 = 2131165223;
            
            // aapt resource value: 0x7f0701b8
            public static int ResourceId035 = 2131165224;
            
            // aapt resource value: 0x7f0701b9
            public static int ResourceId036 = 2131165225;
            
            // aapt resource value: 0x7f0701ba
            public static int ResourceId037 = 2131165226;
            
            // aapt resource value: 0x7f0701bb
            public static int ResourceId038 = 2131165227;
            
            // aapt resource value: 0x7f0701bc
            public static int ResourceId039 = 2131165228;
            
            // aapt resource value: 0x7f0701bd
            public static int ResourceId040 = 2131165229;
            
            // aapt resource value: 0x7f0701be
            public static int ResourceId041 = 2131165230;
            
            // aapt resource value: 0x7f0701bf
            public static int ResourceId042 = 2131165231;
            
            // aapt resource value: 0x7f0701c0
            public static int ResourceId043 = 2131165232;
            
            // aapt resource value: 0x7f0701c1
            public static int ResourceId044 = 2131165233;
            
            // aapt resource value: 0x7f0701c2
            public static int ResourceId045 = 2131165234;
            
            // aapt resource value: 0x7f0701c3
            public static int ResourceId046 = 2131165235;
            
            // aapt resource value: 0x7f0701c4
            public static int ResourceId047 = 2131165236;
            
            // aapt resource value: 0x7f0701c5
            public static int ResourceId048 = 2131165237;
            
            // aapt resource value: 0x7f0701c6
            public static int ResourceId049 = 2131165238;
            
            // aapt resource value: 0x7f0701c7
            public static int ResourceId050 = 2131165239;
            
            // aapt resource value: 0x7f0701c8
            public static int ResourceId051 = 2131165240;
            
            // aapt resource value: 0x7f0701c9
            public static int ResourceId052 = 2131165241;
            
            // aapt resource value: 0x7f0701ca
            public static int ResourceId053 = 2131165242;
            
            // aapt resource value: 0x7f0701cb
            public static int ResourceId054 = 2131165243;
            
            // aapt resource value: 0x7f0701cc
            public static int ResourceId055 = 2131165244;
            
            // aapt resource value: 0x7f0701cd
            public static int ResourceId056 = 2131165245;
            
            // aapt resource value: 0x7f0701ce
            public static int ResourceId057 = 2131165246;
            
            // aapt resource value: 0x7f0701cf
            public static int ResourceId058 = 2131165247;
            
            // aapt resource value: 0x7f0701d0
            public static int ResourceId059 = 2131165248;
            
            // aapt resource value: 0x7f0701d1
            public static int ResourceId060 = 2131165249;
            
            // aapt resource value: 0x7f0701d2
            public static int ResourceId061 = 2131165250;
            
            // aapt resource value: 0x7f0701d3
            public static int ResourceId062 = 2131165251;
            
            // aapt resource value: 0x7f0701d4
            public static int ResourceId063 = 2131165252;
            
            // aapt resource value: 0x7f0701d5
            public static int ResourceId064 = 2131165253;
            
            // aapt resource value: 0x7f0701d6
            public static int ResourceId065 = 2131165254;
            
            // aapt resource value: 0x7f0701d7
            public static int ResourceId066 = 2131165255;
            
            // aapt resource value: 0x7f0701d8
            public static int ResourceId067 = 2131165256;
            
            // aapt resource value: 0x7f0701d9
            public static int ResourceId068 = 2131165257;
            
            // aapt resource value: 0x7f0701da
            public static int ResourceId069 = 2131165258;
            
            // aapt resource value: 0x7f0701df
            public static int ResourceId070 = 2131165263;
            
            // aapt resource value: 0x7f0701e0
            public static int ResourceId071 = 2131165264;
            
            // aapt resource value: 0x7f0701e1
            public static int ResourceId072 = 2131165265;
            
            // aapt resource value: 0x7f0701e2
            public static int ResourceId073 = 2131165266;
            
            // aapt resource value: 0x7f0701e3
            public static int ResourceId074 = 2131165267;
            
            // aapt resource value: 0x7f0701db
            public static int ResourceId075 = 2131165259;
            
            // aapt resource value: 0x7f0701dc
            public static int ResourceId076 = 2131165260;
            
            // aapt resource value: 0x7f0701dd
            public static int ResourceId077 = 2131165261;
            
            // aapt resource value: 0x7f0701de
            public static int ResourceId078 = 2131165262;
            
            // aapt resource value: 0x7f0701e4
            public static int ResourceId079 = 2131165268;
            
            // aapt resource value: 0x7f0701e5
            public static int ResourceId080 = 2131165269;
            
            // aapt resource value: 0x7f0701e6
            public static int ResourceId081 = 2131165270;
            
            // aapt resource value: 0x7f0701e7
            public static int ResourceId082 = 2131165271;
            
            // aapt resource value: 0x7f0701e8
            public static int ResourceId083 = 2131165272;
            
            // aapt resource value: 0x7f0701e9
            public static int ResourceId084 = 2131165273;
            
            // aapt resource value: 0x7f0701ea
            public static int ResourceId085 = 2131165274;
            
            // aapt resource value: 0x7f0701eb
            public static int ResourceId086 = 2131165275;
            
            // aapt resource value: 0x7f0701ec
            public static int ResourceId087 = 2131165276;
            
            // aapt resource value: 0x7f0701ed
            public static int ResourceId088 = 2131165277;
            
            // aapt resource value: 0x7f0701ee
            public static int ResourceId089 = 2131165278;
            
            // aapt resource value: 0x7f0701ef
            public static int ResourceId090 = 2131165279;
            
            // aapt resource value: 0x7f0701f0
            public static int ResourceId091 = 2131165280;
            
            // aapt resource value: 0x7f0701f1
            public static int ResourceId092 = 2131165281;
            
            // aapt resource value: 0x7f0701f2
            public static int ResourceId093 = 2131165282;
            
            // aapt resource value: 0x7f0701f3
            public static int ResourceId094 = 2131165283;
            
            // aapt resource value: 0x7f0701f4
            public static int ResourceId095 = 2131165284;
            
            // aapt resource value: 0x7f0701f5
            public static int ResourceId096 = 2131165285;
            
            // aapt resource value: 0x7f0701f6
            public static int ResourceId097 = 2131165286;
            
            // aapt resource value: 0x7f0701f7
            public static int ResourceId098 = 2131165287;
            
            // aapt resource value: 0x7f0701f8
            public static int ResourceId099 = 2131165288;
            
            // aapt resource value: 0x7f0701f9
            public static int ResourceId100 = 2131165289;
            
            // aapt resource value: 0x7f0701fa
            public static int ResourceId101 = 2131165290;
            
            // aapt resource value: 0x7f0701fb
            public static int ResourceId102 = 2131165291;
            
            // aapt resource value: 0x7f0701fc
            public static int ResourceId103 = 2131165292;
            
            // aapt resource value: 0x7f0701fd
            public static int ResourceId104 = 2131165293;
            
            // aapt resource value: 0x7f0701fe
            public static int ResourceId105 = 2131165294;
            
            // aapt resource value: 0x7f0701ff
            public static int ResourceId106 = 2131165295;
            
            // aapt resource value: 0x7f070200
            public static int ResourceId107 = 2131165296;
            
            // aapt resource value: 0x7f070201
            public static int ResourceId108 = 2131165297;
            
            // aapt resource value: 0x7f070202
            public static int ResourceId109 = 2131165298;
            
            // aapt resource value: 0x7f070203
            public static int ResourceId110 = 2131165299;
            
            // aapt resource value: 0x7f070204
            public static int ResourceId111 = 2131165300;
            
            // aapt resource value: 0x7f070205
            public static int ResourceId112 = 2131165301;
            
            // aapt resource value: 0x7f070206
            public static int ResourceId113 = 2131165302;
            
            // aapt resource value: 0x7f070207
            public static int ResourceId114 = 2131165303;
            
            // aapt resource value: 0x7f070208
            public static int ResourceId115 = 2131165304;
            
            // aapt resource value: 0x7f070209
            public static int ResourceId116 = 2131165305;
            
            // aapt resource value: 0x7f07020a
            public static int ResourceId117 = 2131165306;
            
            // aapt resource value: 0x7f07020b
            public static int ResourceId118 = 2131165307;
            
            // aapt resource value: 0x7f07020c
            public static int ResourceId119 = 2131165308;
            
            // aapt resource value: 0x7f07020d
            public static int ResourceId120 = 2131165309;
            
            // aapt resource value: 0x7f07020e
            public static int ResourceId121 = 2131165310;
            
            // aapt resource value: 0x7f07020f
            public static int ResourceId122 = 2131165311;
            
            // aapt resource value: 0x7f070210
            public static int ResourceId123 = 2131165312;
            
            // aapt resource value: 0x7f070211
            public static int ResourceId124 = 2131165313;
            
            // aapt resource value: 0x7f070212
            public static int ResourceId125 = 2131165314;
            
            // aapt resource value: 0x7f070213
            public static int ResourceId126 = 2131165315;
            
            // aapt resource value: 0x7f070214
            public static int ResourceId127 = 2131165316;
            
            // aapt resource value: 0x7f070215
            public static int ResourceId128 = 2131165317;
            
            // aapt resource value: 0x7f070216
            public static int ResourceId129 = 2131165318;
            
            // aapt resource value: 0x7f070217
            public static int ResourceId130 = 2131165319;
            
            // aapt resource value: 0x7f070218
            public static int ResourceId131 = 2131165320;
            
            // aapt resource value: 0x7f070219
            public static int ResourceId132 = 2131165321;
            
            // aapt resource value: 0x7f07021a
            public static int ResourceId133 = 2131165322;
            
            // aapt resource value: 0x7f07021b
            public static int ResourceId134 = 2131165323;
            
            // aapt resource value: 0x7f07021c
            public static int ResourceId135 = 2131165324;
            
            // aapt resource value: 0x7f07021d
            public static int ResourceId136 = 2131165325;
            
            // aapt resource value: 0x7f07021e
            public static int ResourceId137 = 2131165326;
            
            // aapt resource value: 0x7f07021f
            public static int ResourceId138 = 2131165327;
            
            // aapt resource value: 0x7f070220
            public static int ResourceId139 = 2131165328;
            
            // aapt resource value: 0x7f070221
            public static int ResourceId140 = 2131165329;
            
            // aapt resource value: 0x7f070222
            public static int ResourceId141 = 2131165330;
            
            // aapt resource value: 0x7f070223
            public static int ResourceId142 = 2131165331;
            
            // aapt resource value: 0x7f070224
            public static int ResourceId143 = 2131165332;
            
            // aapt resource value: 0x7f070225
            public static int ResourceId144 = 2131165333;
            
            // aapt resource value: 0x7f070226
            public static int ResourceId145 = 2131165334;
            
            // aapt resource value: 0x7f070227
            public static int ResourceId146 = 2131165335;
            
            // aapt resource value: 0x7f070228
            public static int ResourceId147 = 2131165336;
            
            // aapt resource value: 0x7f070229
            public static int ResourceId148 = 2131165337;
            
            // aapt resource value: 0x7f07022a
            public static int ResourceId149 = 2131165338;
            
            // aapt resource value: 0x7f07022b
            public static int ResourceId150 = 2131165339;
            
            // aapt resource value: 0x7f07022c
            public static int ResourceId151 = 2131165340;
            
            // aapt resource value: 0x7f07022d
            public static int ResourceId152 = 2131165341;
            
            // aapt resource value: 0x7f07022e
            public static int ResourceId153 = 2131165342;
            
            // aapt resource value: 0x7f07022f
            public static int ResourceId154 = 2131165343;
            
            // aapt resource value: 0x7f070230
            public static int ResourceId155 = 2131165344;
            
            // aapt resource value: 0x7f070231
            public static int ResourceId156 = 2131165345;
            
            // aapt resource value: 0x7f070232
            public static int ResourceId157 = 2131165346;
            
            // aapt resource value: 0x7f070233
            public static int ResourceId158 = 2131165347;
            
            // aapt resource value: 0x7f070234
            public static int ResourceId159 = 2131165348;
            
            /// <summary>
            /// The C# runtime runs a static constructor once per application domain, before any
            /// static field of this class is first read. Every read of a StringIds field therefore
            /// sees the values after the refresh below, never the initialisers on their own. If
            /// this constructor is removed, the field initialisers above are the only values
            /// callers will ever see.
            /// </summary>
            static StringIds()
            {
                // Refreshes the identifier values through the Xamarin.Android runtime before any
                // caller gets them. This runs inside the static constructor, so it happens once
                // for this class. Any exception it throws surfaces as a
                // TypeInitializationException at the first access to a StringIds field. After that
                // the class cannot be used for the rest of the application domain.
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            /// <summary>
            /// The private constructor stops other code from creating instances. Every member is
            /// static, so an instance would carry nothing.
            /// </summary>
            private StringIds()
            {
            }
        }

        /// <summary>
        /// Holds integer identifiers for view resources, in the same form as StringIds: public
        /// static mutable ints that the static constructor refreshes on first use. Declaration
        /// order is not numeric order here either. For example, ViewId038 holds 2131230789, which
        /// falls between ViewId056 (2131230788) and ViewId057 (2131230790). ViewId065 holds
        /// 2131230720, the lowest value in the class, even though it sits in the middle. Treat each
        /// name as an independent key and never compute one identifier from another by offset.
        /// </summary>
        public class ViewIds
        {
            
            // aapt resource value: 0x7f08000e
            public static int ViewId001 = 2131230734;
            
            // aapt resource value: 0x7f08000f
            public static int ViewId002 = 2131230735;
            
            // aapt resource value: 0x7f080010
            public static int ViewId003 = 2131230736;
            
            // aapt resource value: 0x7f080011
            public static int ViewId004 = 2131230737;
            
            // aapt resource value: 0x7f080012
            public static int ViewId005 = 2131230738;
            
            // aapt resource value: 0x7f080013
            public static int ViewId006 = 2131230739;
            
            // aapt resource value: 0x7f080014
            public static int ViewId007 = 2131230740;
            
            // aapt resource value: 0x7f080015
            public static int ViewId008 = 2131230741;
            
            // aapt resource value: 0x7f080016
            public static int ViewId009 = 2131230742;
            
            // aapt resource value: 0x7f080017
            public static int ViewId010 = 2131230743;
            
            // aapt resource value: 0x7f080018
            public static int ViewId011 = 2131230744;
            
            // aapt resource value: 0x7f080019
            public static int ViewId012 = 2131230745;
            
            // aapt resource value: 0x7f08001a
            public static int ViewId013 = 2131230746;
            
            // aapt resource value: 0x7f08001b
            public static int ViewId014 = 2131230747;
            
            // aapt resource value: 0x7f08001c
            public static int ViewId015 = 2131230748;
            
            // aapt resource value: 0x7f08001d
            public static int ViewId016 = 2131230749;
            
            // aapt resource value: 0x7f08001e
            public static int ViewId017 = 2131230750;
            
            // aapt resource value: 0x7f08001f
            public static int ViewId018 = 2131230751;
            
            // aapt resource value: 0x7f080020
            public static int ViewId019 = 2131230752;
            
            // aapt resource value: 0x7f080021
            public static int ViewId020 = 2131230753;
            
            // aapt resource value: 0x7f080022
            public static int ViewId021 = 2131230754;
            
            // aapt resource value: 0x7f080023
            public static int ViewId022 = 2131230755;
            
            // aapt resource value: 0x7f080024
            public static int ViewId023 = 2131230756;
            
            // aapt resource value: 0x7f080025
            public static int ViewId024 = 2131230757;
            
            // aapt resource value: 0x7f080026
            public static int ViewId025 = 2131230758;
            
            // aapt resource value: 0x7f080027
            public static int ViewId026 = 2131230759;
            
            // aapt resource value: 0x7f080028
            public static int ViewId027 = 2131230760;
            
            // aapt resource value: 0x7f080029
            public static int ViewId028 = 2131230761;
            
            // aapt resource value: 0x7f08002a
            public static int ViewId029 = 2131230762;
            
            // aapt resource value: 0x7f08002b
            public static int ViewId030 = 2131230763;
            
            // aapt resource value: 0x7f08002c
            public static int ViewId031 = 2131230764;
            
            // aapt resource value: 0x7f08002d
            public static int ViewId032 = 2131230765;
            
            // aapt resource value: 0x7f08002e
            public static int ViewId033 = 2131230766;
            
            // aapt resource value: 0x7f08002f
            public static int ViewId034 = 2131230767;
            
            // aapt resource value: 0x7f080030
            public static int ViewId035 = 2131230768;
            
            // aapt resource value: 0x7f080031
            public static int ViewId036 = 2131230769;
            
            // aapt resource value: 0x7f080032
            public static int ViewId037 = 2131230770;
            
            // aapt resource value: 0x7f080045
            public static int ViewId038 = 2131230789;
            
            // aapt resource value: 0x7f080033
            public static int ViewId039 = 2131230771;
            
            // aapt resource value: 0x7f080034
            public static int ViewId040 = 2131230772;
            
            // aapt resource value: 0x7f080035
            public static int ViewId041 = 2131230773;
            
            // aapt resource value: 0x7f080036
            public static int ViewId042 = 2131230774;
            
            // aapt resource value: 0x7f080037
            public static int ViewId043 = 2131230775;
            
            // aapt resource value: 0x7f080038
            public static int ViewId044 = 2131230776;
            
            // aapt resource value: 0x7f080039
            public static int ViewId045 = 2131230777;
            
            // aapt resource value: 0x7f08003a
            public static int ViewId046 = 2131230778;
            
            // aapt resource value: 0x7f08003b
            public static int ViewId047 = 2131230779;
            
            // aapt resource value: 0x7f08003c
            public static int ViewId048 = 2131230780;
            
            // aapt resource value: 0x7f08003d
            public static int ViewId049 = 2131230781;
            
            // aapt resource value: 0x7f08003e
            public static int ViewId050 = 2131230782;
            
            // aapt resource value: 0x7f08003f
            public static int ViewId051 = 2131230783;
            
            // aapt resource value: 0x7f080040
            public static int ViewId052 = 2131230784;
            
            // aapt resource value: 0x7f080041
            public static int ViewId053 = 2131230785;
            
            // aapt resource value: 0x7f080042
            public static int ViewId054 = 2131230786;
            
            // aapt resource value: 0x7f080043
            public static int ViewId055 = 2131230787;
            
            // aapt resource value: 0x7f080044
            public static int ViewId056 = 2131230788;
            
            // aapt resource value: 0x7f080046
            public static int ViewId057 = 2131230790;
            
            // aapt resource value: 0x7f080047
            public static int ViewId058 = 2131230791;
            
            // aapt resource value: 0x7f080048
            public static int ViewId059 = 2131230792;
            
            // aapt resource value: 0x7f080049
            public static int ViewId060 = 2131230793;
            
            // aapt resource value: 0x7f08004a
            public static int ViewId061 = 2131230794;
            
            // aapt resource value: 0x7f08004b
            public static int ViewId062 = 2131230795;
            
            // aapt resource value: 0x7f08004c
            public static int ViewId063 = 2131230796;
            
            // aapt resource value: 0x7f08004d
            public static int ViewId064 = 2131230797;
            
            // aapt resource value: 0x7f080000
            public static int ViewId065 = 2131230720;
            
            // aapt resource value: 0x7f08004e
            public static int ViewId066 = 2131230798;
            
            // aapt resource value: 0x7f08004f
            public static int ViewId067 = 2131230799;
            
            // aapt resource value: 0x7f080050
            public static int ViewId068 = 2131230800;
            
            // aapt resource value: 0x7f080052
            public static int ViewId069 = 2131230802;
            
            // aapt resource value: 0x7f080051
            public static int ViewId070 = 2131230801;
            
            // aapt resource value: 0x7f080053
            public static int ViewId071 = 2131230803;
            
            // aapt resource value: 0x7f080054
            public static int ViewId072 = 2131230804;
            
            // aapt resource value: 0x7f080055
            public static int ViewId073 = 2131230805;
            
            // aapt resource value: 0x7f080056
            public static int ViewId074 = 2131230806;
            
            // aapt resource value: 0x7f080057
            public static int ViewId075 = 2131230807;
            
            // aapt resource value: 0x7f080058
            public static int ViewId076 = 2131230808;
            
            // aapt resource value: 0x7f080059
            public static int ViewId077 = 2131230809;
            
            // aapt resource value: 0x7f08005a
            public static int ViewId078 = 2131230810;
            
            // aapt resource value: 0x7f08005b
            public static int ViewId079 = 2131230811;
            
            // aapt resource value: 0x7f08005d
            public static int ViewId080 = 2131230813;
            
            // aapt resource value: 0x7f08005c
            public static int ViewId081 = 2131230812;
            
            // aapt resource value: 0x7f08005e
            public static int ViewId082 = 2131230814;
            
            // aapt resource value: 0x7f08005f
            public static int ViewId083 = 2131230815;
            
            // aapt resource value: 0x7f080060
            public static int ViewId084 = 2131230816;
            
            // aapt resource value: 0x7f080061
            public static int ViewId085 = 2131230817;
            
            // aapt resource value: 0x7f080062
            public static int ViewId086 = 2131230818;
            
            // aapt resource value: 0x7f080001
            public static int ViewId087 = 2131230721;
            
            // aapt resource value: 0x7f080002
            public static int ViewId088 = 2131230722;
            
            // aapt resource value: 0x7f080063
            public static int ViewId089 = 2131230819;
            
            // aapt resource value: 0x7f080064
            public static int ViewId090 = 2131230820;
            
            // aapt resource value: 0x7f080065
            public static int ViewId091 = 2131230821;
            
            // aapt resource value: 0x7f080066
            public static int ViewId092 = 2131230822;
            
            // aapt resource value: 0x7f080067
            public static int ViewId093 = 2131230823;
            
            // aapt resource value: 0x7f08006a
            public static int ViewId094 = 2131230826;
            
            // aapt resource value: 0x7f080068
            public static int ViewId095 = 2131230824;
            
            // aapt resource value: 0x7f080069
            public static int ViewId096 = 2131230825;
            
            // aapt resource value: 0x7f08006b
            public static int ViewId097 = 2131230827;
            
            // aapt resource value: 0x7f08006c
            public static int ViewId098 = 2131230828;
            
            // aapt resource value: 0x7f08006d
            public static int ViewId099 = 2131230829;
            
            // aapt resource value: 0x7f08006e
            public static int ViewId100 = 2131230830;
            
            // aapt resource value: 0x7f08006f
            public static int ViewId101 = 2131230831;
            
            // aapt resource value: 0x7f080070
            public static int ViewId102 = 2131230832;
            
            // aapt resource value: 0x7f080071
            public static int ViewId103 = 2131230833;
            
            // aapt resource value: 0x7f080072
            public static int ViewId104 = 2131230834;
            
            // aapt resource value: 0x7f080073
            public static int ViewId105 = 2131230835;
            
            // aapt resource value: 0x7f080074
            public static int ViewId106 = 2131230836;
            
            // aapt resource value: 0x7f080075
            public static int ViewId107 = 2131230837;
            
            // aapt resource value: 0x7f080076
            public static int ViewId108 = 2131230838;
            
            // aapt resource value: 0x7f080077
            public static int ViewId109 = 2131230839;
            
            // aapt resource value: 0x7f080078
            public static int ViewId110 = 2131230840;
            
            // aapt resource value: 0x7f080079
            public static int ViewId111 = 2131230841;
            
            // aapt resource value: 0x7f08007a
            public static int ViewId112 = 2131230842;
            
            // aapt resource value: 0x7f08007b
            public static int ViewId113 = 2131230843;
            
            // aapt resource value: 0x7f08007c
            public static int ViewId114 = 2131230844;
            
            // aapt resource value: 0x7f08007d
            public static int ViewId115 = 2131230845;
            
            // aapt resource value: 0x7f08007e
            public static int ViewId116 = 2131230846;
            
            // aapt resource value: 0x7f08007f
            public static int ViewId117 = 2131230847;
            
            // aapt resource value: 0x7f080080
            public static int ViewId118 = 2131230848;
            
            // aapt resource value: 0x7f080081
            public static int ViewId119 = 2131230849;
            
            // aapt resource value: 0x7f080082
            public static int ViewId120 = 2131230850;
            
            // aapt resource value: 0x7f080083
            public static int ViewId121 = 2131230851;
            
            // aapt resource value: 0x7f080084
            public static int ViewId122 = 2131230852;
            
            // aapt resource value: 0x7f080085
            public static int ViewId123 = 2131230853;
            
            // aapt resource value: 0x7f080086
            public static int ViewId124 = 2131230854;
            
            // aapt resource value: 0x7f080087
            public static int ViewId125 = 2131230855;
            
            // aapt resource value: 0x7f080088
            public static int ViewId126 = 2131230856;
            
            // aapt resource value: 0x7f080089
            public static int ViewId127 = 2131230857;
            
            // aapt resource value: 0x7f08008a
            public static int ViewId128 = 2131230858;
            
            // aapt resource value: 0x7f08008b
            public static int ViewId129 = 2131230859;
            
            // aapt resource value: 0x7f08008c
            public static int ViewId130 = 2131230860;
            
            // aapt resource value: 0x7f08008d
            public static int ViewId131 = 2131230861;
            
            // aapt resource value: 0x7f08008e
            public static int ViewId132 = 2131230862;
            
            // aapt resource value: 0x7f080003
            public static int ViewId133 = 2131230723;
            
            // aapt resource value: 0x7f08008f
            public static int ViewId134 = 2131230863;
            
            // aapt resource value: 0x7f080090
            public static int ViewId135 = 2131230864;
            
            // aapt resource value: 0x7f080091
            public static int ViewId136 = 2131230865;
            
            // aapt resource value: 0x7f080092
            public static int ViewId137 = 2131230866;
            
            // aapt resource value: 0x7f080093
            public static int ViewId138 = 2131230867;
            
            // aapt resource value: 0x7f080094
            public static int ViewId139 = 2131230868;
            
            // aapt resource value: 0x7f080095
            public static int ViewId140 = 2131230869;
            
            // aapt resource value: 0x7f080096
            public static int ViewId141 = 2131230870;
            
            // aapt resource value: 0x7f080097
            public static int ViewId142 = 2131230871;
            
            // aapt resource value: 0x7f080098
            public static int ViewId143 = 2131230872;
            
            // aapt resource value: 0x7f080099
            public static int ViewId144 = 2131230873;
            
            // aapt resource value: 0x7f08009a
            public static int ViewId145 = 2131230874;
            
            // aapt resource value: 0x7f08009b
            public static int ViewId146 = 2131230875;
            
            // aapt resource value: 0x7f08009c
            public static int ViewId147 = 2131230876;
            
            // aapt resource value: 0x7f08009d
            public static int ViewId148 = 2131230877;
            
            // aapt resource value: 0x7f08009e
            public static int ViewId149 = 2131230878;
            
            // aapt resource value: 0x7f08009f
            public static int ViewId150 = 2131230879;
            
            // aapt resource value: 0x7f0800a0
            public static int ViewId151 = 2131230880;
            
            // aapt resource value: 0x7f0800a1
            public static int ViewId152 = 2131230881;
            
            // aapt resource value: 0x7f0800a2
            public static int ViewId153 = 2131230882;
            
            // aapt resource value: 0x7f0800a3
            public static int ViewId154 = 2131230883;
            
            // aapt resource value: 0x7f0800a4
            public static int ViewId155 = 2131230884;
            
            // aapt resource value: 0x7f0800a5
            public static int ViewId156 = 2131230885;
            
            // aapt resource value: 0x7f0800a6
            public static int ViewId157 = 2131230886;
            
            // aapt resource value: 0x7f0800a7
            public static int ViewId158 = 2131230887;
            
            // aapt resource value: 0x7f0800a8
            public static int ViewId159 = 2131230888;
            
            // aapt resource value: 0x7f0800a9
            public static int ViewId160 = 2131230889;
            
            // aapt resource value: 0x7f0800aa
            public static int ViewId161 = 2131230890;
            
            // aapt resource value: 0x7f0800ab
            public static int ViewId162 = 2131230891;
            
            // aapt resource value: 0x7f0800ac
            public static int ViewId163 = 2131230892;
            
            // aapt resource value: 0x7f0800ad
            public static int ViewId164 = 2131230893;
            
            // aapt resource value: 0x7f0800ae
            public static int ViewId165 = 2131230894;
            
            // aapt resource value: 0x7f0800af
            public static int ViewId166 = 2131230895;
            
            // aapt resource value: 0x7f0800b0
            public static int ViewId167 = 2131230896;
            
            // aapt resource value: 0x7f0800b1
            public static int ViewId168 = 2131230897;
            
            // aapt resource value: 0x7f0800b2
            public static int ViewId169 = 2131230898;
            
            // aapt resource value: 0x7f0800b3
            public static int ViewId170 = 2131230899;
            
            // aapt resource value: 0x7f0800b4
            public static int ViewId171 = 2131230900;
            
            // aapt resource value: 0x7f0800b5
            public static int ViewId172 = 2131230901;
            
            // aapt resource value: 0x7f0800b6
            public static int ViewId173 = 2131230902;
            
            // aapt resource value: 0x7f0800b7
            public static int ViewId174 = 2131230903;
            
            // aapt resource value: 0x7f0800b8
            public static int ViewId175 = 2131230904;
            
            // aapt resource value: 0x7f0800b9
            public static int ViewId176 = 2131230905;
            
            // aapt resource value: 0x7f0800ba
            public static int ViewId177 = 2131230906;
            
            // aapt resource value: 0x7f0800bb
            public static int ViewId178 = 2131230907;
            
            // aapt resource value: 0x7f0800bc
            public static int ViewId179 = 2131230908;
            
            // aapt resource value: 0x7f0800be
            public static int ViewId180 = 2131230910;
            
            // aapt resource value: 0x7f0800bd
            public static int ViewId181 = 2131230909;
            
            // aapt resource value: 0x7f0800bf
            public static int ViewId182 = 2131230911;
            
            // aapt resource value: 0x7f0800c0
            public static int ViewId183 = 2131230912;
            
            // aapt resource value: 0x7f0800c3
            public static int ViewId184 = 2131230915;
            
            // aapt resource value: 0x7f0800c1
            public static int ViewId185 = 2131230913;
            
            // aapt resource value: 0x7f0800c2
            public static int ViewId186 = 2131230914;
            
            // aapt resource value: 0x7f0800c4
            public static int ViewId187 = 2131230916;
            
            // aapt resource value: 0x7f0800c5
            public static int ViewId188 = 2131230917;
            
            // aapt resource value: 0x7f0800c6
            public static int ViewId189 = 2131230918;
            
            // aapt resource value: 0x7f0800c7
            public static int ViewId190 = 2131230919;
            
            // aapt resource value: 0x7f0800c8
            public static int ViewId191 = 2131230920;
            
            // aapt resource value: 0x7f0800c9
            public static int ViewId192 = 2131230921;
            
            // aapt resource value: 0x7f0800ca
            public static int ViewId193 = 2131230922;
            
            // aapt resource value: 0x7f0800cb
            public static int ViewId194 = 2131230923;
            
            // aapt resource value: 0x7f080004
            public static int ViewId195 = 2131230724;
            
            // aapt resource value: 0x7f0800cc
            public static int ViewId196 = 2131230924;
            
            // aapt resource value: 0x7f0800cd
            public static int ViewId197 = 2131230925;
            
            // aapt resource value: 0x7f0800ce
            public static int ViewId198 = 2131230926;
            
            // aapt resource value: 0x7f0800cf
            public static int ViewId199 = 2131230927;
            
            // aapt resource value: 0x7f0800d0
            public static int ViewId200 = 2131230928;
            
            // aapt resource value: 0x7f0800d2
            public static int ViewId201 = 2131230930;
            
            // aapt resource value: 0x7f0800d3
            public static int ViewId202 = 2131230931;
            
            // aapt resource value: 0x7f0800d1
            public static int ViewId203 = 2131230929;
            
            // aapt resource value: 0x7f0800d4
            public static int ViewId204 = 2131230932;
            
            // aapt resource value: 0x7f0800d5
            public static int ViewId205 = 2131230933;
            
            // aapt resource value: 0x7f0800d6
            public static int ViewId206 = 2131230934;
            
            // aapt resource value: 0x7f0800d7
            public static int ViewId207 = 2131230935;
            
            // aapt resource value: 0x7f0800d8
            public static int ViewId208 = 2131230936;
            
            // aapt resource value: 0x7f0800d9
            public static int ViewId209 = 2131230937;
            
            // aapt resource value: 0x7f0800da
            public static int ViewId210 = 2131230938;
            
            // aapt resource value: 0x7f0800db
            public static int ViewId211 = 2131230939;
            
            // aapt resource value: 0x7f0800dc
            public static int ViewId212 = 2131230940;
            
            // aapt resource value: 0x7f0800dd
            public static int ViewId213 = 2131230941;
            
            // aapt resource value: 0x7f0800de
            public static int ViewId214 = 2131230942;
            
            // aapt resource value: 0x7f0800df
            public static int ViewId215 = 2131230943;
            
            // aapt resource value: 0x7f0800e0
            public static int ViewId216 = 2131230944;
            
            // aapt resource value: 0x7f0800e1
            public static int ViewId217 = 2131230945;
            
            // aapt resource value: 0x7f0800e2
            public static int ViewId218 = 2131230946;
            
            // aapt resource value: 0x7f0800e3
            public static int ViewId219 = 2131230947;
            
            // aapt resource value: 0x7f0800e4
            public static int ViewId220 = 2131230948;
            
            // aapt resource value: 0x7f0800e5
            public static int ViewId221 = 2131230949;
            
            // aapt resource value: 0x7f0800e6
            public static int ViewId222 = 2131230950;
            
            // aapt resource value: 0x7f0800e7
            public static int ViewId223 = 2131230951;
            
            // aapt resource value: 0x7f0800e8
            public static int ViewId224 = 2131230952;
            
            // aapt resource value: 0x7f0800e9
            public static int ViewId225 = 2131230953;
            
            // aapt resource value: 0x7f0800ea
            public static int ViewId226 = 2131230954;
            
            // aapt resource value: 0x7f0800eb
            public static int ViewId227 = 2131230955;
            
            // aapt resource value: 0x7f0800ec
            public static int ViewId228 = 2131230956;
            
            // aapt resource value: 0x7f0800ed
            public static int ViewId229 = 2131230957;
            
            // aapt resource value: 0x7f0800ee
            public static int ViewId230 = 2131230958;
            
            // aapt resource value: 0x7f0800ef
            public static int ViewId231 = 2131230959;
            
            // aapt resource value: 0x7f0800f0
            public static int ViewId232 = 2131230960;
            
            // aapt resource value: 0x7f0800f1
            public static int ViewId233 = 2131230961;
            
            // aapt resource value: 0x7f0800f2
            public static int ViewId234 = 2131230962;
            
            // aapt resource value: 0x7f0800f3
            public static int ViewId235 = 2131230963;
            
            // aapt resource value: 0x7f0800f4
            public static int ViewId236 = 2131230964;
            
            // aapt resource value: 0x7f0800f5
            public static int ViewId237 = 2131230965;
            
            // aapt resource value: 0x7f0800f6
            public static int ViewId238 = 2131230966;
            
            // aapt resource value: 0x7f0800f7
            public static int ViewId239 = 2131230967;
            
            // aapt resource value: 0x7f0800f8
            public static int ViewId240 = 2131230968;
            
            // aapt resource value: 0x7f0800f9
            public static int ViewId241 = 2131230969;
            
            // aapt resource value: 0x7f0800fa
            public static int ViewId242 = 2131230970;
            
            // aapt resource value: 0x7f0800fb
            public static int ViewId243 = 2131230971;
            
            // aapt resource value: 0x7f0800fc
            public static int ViewId244 = 2131230972;
            
            // aapt resource value: 0x7f0800fd
            public static int ViewId245 = 2131230973;
            
            // aapt resource value: 0x7f0800fe
            public static int ViewId246 = 2131230974;
            
            // aapt resource value: 0x7f0800ff
            public static int ViewId247 = 2131230975;
            
            // aapt resource value: 0x7f080100
            public static int ViewId248 = 2131230976;
            
            // aapt resource value: 0x7f080101
            public static int ViewId249 = 2131230977;
            
            // aapt resource value: 0x7f080102
            public static int ViewId250 = 2131230978;
            
            // aapt resource value: 0x7f080103
            public static int ViewId251 = 2131230979;
            
            // aapt resource value: 0x7f080104
            public static int ViewId252 = 2131230980;
            
            // aapt resource value: 0x7f080105
            public static int ViewId253 = 2131230981;
            
            // aapt resource value: 0x7f080106
            public static int ViewId254 = 2131230982;
            
            // aapt resource value: 0x7f080107
            public static int ViewId255 = 2131230983;
            
            // aapt resource value: 0x7f080108
            public static int ViewId256 = 2131230984;
            
            // aapt resource value: 0x7f080109
            public static int ViewId257 = 2131230985;
            
            // aapt resource value: 0x7f08010a
            public static int ViewId258 = 2131230986;
            
            // aapt resource value: 0x7f08010b
            public static int ViewId259 = 2131230987;
            
            // aapt resource value: 0x7f08010c
            public static int ViewId260 = 2131230988;
            
            // aapt resource value: 0x7f08010d
            public static int ViewId261 = 2131230989;
            
            // aapt resource value: 0x7f08010e
            public static int ViewId262 = 2131230990;
            
            // aapt resource value: 0x7f08010f
            public static int ViewId263 = 2131230991;
            
            // aapt resource value: 0x7f080110
            public static int ViewId264 = 2131230992;
            
            // aapt resource value: 0x7f080111
            public static int ViewId265 = 2131230993;
            
            // aapt resource value: 0x7f080112
            public static int ViewId266 = 2131230994;
            
            // aapt resource value: 0x7f080113
            public static int ViewId267 = 2131230995;
            
            // aapt resource value: 0x7f080114
            public static int ViewId268 = 2131230996;
            
            // aapt resource value: 0x7f080005
            public static int ViewId269 = 2131230725;
            
            // aapt resource value: 0x7f080115
            public static int ViewId270 = 2131230997;
            
            // aapt resource value: 0x7f080116
            public static int ViewId271 = 2131230998;
            
            // aapt resource value: 0x7f080117
            public static int ViewId272 = 2131230999;
            
            // aapt resource value: 0x7f080118
            public static int ViewId273 = 2131231000;
            
            // aapt resource value: 0x7f080119
            public static int ViewId274 = 2131231001;
            
            // aapt resource value: 0x7f08011a
            public static int ViewId275 = 2131231002;
            
            // aapt resource value: 0x7f08011b
            public static int ViewId276 = 2131231003;
            
            // aapt resource value: 0x7f08011c
            public static int ViewId277 = 2131231004;
            
            // aapt resource value: 0x7f08011d
            public static int ViewId278 = 2131231005;
            
            // aapt resource value: 0x7f08011e
            public static int ViewId279 = 2131231006;
            
            // aapt resource value: 0x7f080120
            public static int ViewId280 = 2131231008;
            
            // aapt resource value: 0x7f08011f
            public static int ViewId281 = 2131231007;
            
            // aapt resource value: 0x7f080121
            public static int ViewId282 = 2131231009;
            
            // aapt resource value: 0x7f080122
            public static int ViewId283 = 2131231010;
            
            // aapt resource value: 0x7f080123
            public static int ViewId284 = 2131231011;
            
            // aapt resource value: 0x7f080124
            public static int ViewId285 = 2131231012;
            
            // aapt resource value: 0x7f080125
            public static int ViewId286 = 2131231013;
            
            // aapt resource value: 0x7f080126
            public static int ViewId287 = 2131231014;
            
            // aapt resource value: 0x7f080127
            public static int ViewId288 = 2131231015;
            
            // aapt resource value: 0x7f080128
            public static int ViewId289 = 2131231016;
            
            // aapt resource value: 0x7f080129
            public static int ViewId290 = 2131231017;
            
            // aapt resource value: 0x7f08012a
            public static int ViewId291 = 2131231018;
            
            // aapt resource value: 0x7f08012b
            public static int ViewId292 = 2131231019;
            
            // aapt resource value: 0x7f08012c
            public static int ViewId293 = 2131231020;
            
            // aapt resource value: 0x7f08012d
            public static int ViewId294 = 2131231021;
            
            // aapt resource value: 0x7f08012e
            public static int ViewId295 = 2131231022;
            
            // aapt resource value: 0x7f08012f
            public static int ViewId296 = 2131231023;
            
            // aapt resource value: 0x7f080130
            public static int ViewId297 = 2131231024;
            
            // aapt resource value: 0x7f080131
            public static int ViewId298 = 2131231025;
            
            // aapt resource value: 0x7f080132
            public static int ViewId299 = 2131231026;
            
            // aapt resource value: 0x7f080133
            public static int ViewId300 = 2131231027;
            
            // aapt resource value: 0x7f080134
            public static int ViewId301 = 2131231028;
            
            // aapt resource value: 0x7f080135
            public static int ViewId302 = 2131231029;
            
            // aapt resource value: 0x7f080137
            public static int ViewId303 = 2131231031;
            
            // aapt resource value: 0x7f080138
            public static int ViewId304 = 2131231032;
            
            // aapt resource value: 0x7f080139
            public static int ViewId305 = 2131231033;
            
            // aapt resource value: 0x7f08013a
            public static int ViewId306 = 2131231034;
            
            // aapt resource value: 0x7f08013b
            public static int ViewId307 = 2131231035;
            
            // aapt resource value: 0x7f080136
            public static int ViewId308 = 2131231030;
            
            // aapt resource value: 0x7f08013c
            public static int ViewId309 = 2131231036;
            
            // aapt resource value: 0x7f08013d
            public static int ViewId310 = 2131231037;
            
            // aapt resource value: 0x7f08013e
            public static int ViewId311 = 2131231038;
            
            // aapt resource value: 0x7f080141
            public static int ViewId312 = 2131231041;
            
            // aapt resource value: 0x7f080142
            public static int ViewId313 = 2131231042;
            
            // aapt resource value: 0x7f080143
            public static int ViewId314 = 2131231043;
            
            // aapt resource value: 0x7f08013f
            public static int ViewId315 = 2131231039;
            
            // aapt resource value: 0x7f080140
            public static int ViewId316 = 2131231040;
            
            // aapt resource value: 0x7f080144
            public static int ViewId317 = 2131231044;
            
            // aapt resource value: 0x7f080145
            public static int ViewId318 = 2131231045;
            
            // aapt resource value: 0x7f080146
            public static int ViewId319 = 2131231046;
            
            // aapt resource value: 0x7f080006
            public static int ViewId320 = 2131230726;
            
            // aapt resource value: 0x7f080147
            public static int ViewId321 = 2131231047;
            
            // aapt resource value: 0x7f080148
            public static int ViewId322 = 2131231048;
            
            // aapt resource value: 0x7f080149
            public static int ViewId323 = 2131231049;
            
            // aapt resource value: 0x7f08014a
            public static int ViewId324 = 2131231050;
            
            // aapt resource value: 0x7f08014b
            public static int ViewId325 = 2131231051;
            
            // aapt resource value: 0x7f08014c
            public static int ViewId326 = 2131231052;
            
            // aapt resource value: 0x7f08014d
            public static int ViewId327 = 2131231053;
            
            // aapt resource value: 0x7f08014e
            public static int ViewId328 = 2131231054;
            
            // aapt resource value: 0x7f08014f
            public static int ViewId329 = 2131231055;
            
            // aapt resource value: 0x7f080150
            public static int ViewId330 = 2131231056;
            
            // aapt resource value: 0x7f080151
            public static int ViewId331 = 2131231057;
            
            // aapt resource value: 0x7f080152
            public static int ViewId332 = 2131231058;
            
            // aapt resource value: 0x7f080153
            public static int ViewId333 = 2131231059;
            
            // aapt resource value: 0x7f080154
            public static int ViewId334 = 2131231060;
            
            // aapt resource value: 0x7f080155
            public static int ViewId335 = 2131231061;
            
            // aapt resource value: 0x7f080156
            public static int ViewId336 = 2131231062;
            
            // aapt resource value: 0x7f080157
            public static int ViewId337 = 2131231063;
            
            // aapt resource value: 0x7f080158
            public static int ViewId338 = 2131231064;
            
            // aapt resource value: 0x7f080159
            public static int ViewId339 = 2131231065;
            
            // aapt resource value: 0x7f08015a
            public static int ViewId340 = 2131231066;
            
            // aapt resource value: 0x7f08015b
            public static int ViewId341 = 2131231067;
            
            // aapt resource value: 0x7f08015c
            public static int ViewId342 = 2131231068;
            
            // aapt resource value: 0x7f08015d
            public static int ViewId343 = 2131231069;
            
            // aapt resource value: 0x7f08015e
            public static int ViewId344 = 2131231070;
            
            // aapt resource value: 0x7f08015f
            public static int ViewId345 = 2131231071;
            
            // aapt resource value: 0x7f080160
            public static int ViewId346 = 2131231072;
            
            // aapt resource value: 0x7f080161
            public static int ViewId347 = 2131231073;
            
            // aapt resource value: 0x7f080162
            public static int ViewId348 = 2131231074;
            
            // aapt resource value: 0x7f080163
            public static int ViewId349 = 2131231075;
            
            // aapt resource value: 0x7f080164
            public static int ViewId350 = 2131231076;
            
            // aapt resource value: 0x7f080165
            public static int ViewId351 = 2131231077;
            
            // aapt resource value: 0x7f080166
            public static int ViewId352 = 2131231078;
            
            // aapt resource value: 0x7f080167
            public static int ViewId353 = 2131231079;
            
            // aapt resource value: 0x7f080168
            public static int ViewId354 = 2131231080;
            
            // aapt resource value: 0x7f080169
            public static int ViewId355 = 2131231081;
            
            // aapt resource value: 0x7f08016a
            public static int ViewId356 = 2131231082;
            
            // aapt resource value: 0x7f08016b
            public static int ViewId357 = 2131231083;
            
            // aapt resource value: 0x7f08016c
            public static int ViewId358 = 2131231084;
            
            // aapt resource value: 0x7f08016d
            public static int ViewId359 = 2131231085;
            
            // aapt resource value: 0x7f080171
            public static int ViewId360 = 2131231089;
            
            // aapt resource value: 0x7f08016e
            public static int ViewId361 = 2131231086;
            
            // aapt resource value: 0x7f08016f
            public static int ViewId362 = 2131231087;
            
            // aapt resource value: 0x7f080170
            public static int ViewId363 = 2131231088;
            
            // aapt resource value: 0x7f080172
            public static int ViewId364 = 2131231090;
            
            // aapt resource value: 0x7f080173
            public static int ViewId365 = 2131231091;
            
            // aapt resource value: 0x7f080174
            public static int ViewId366 = 2131231092;
            
            // aapt resource value: 0x7f080175
            public static int ViewId367 = 2131231093;
            
            // aapt resource value: 0x7f080176
            public static int ViewId368 = 2131231094;
            
            // aapt resource value: 0x7f080177
            public static int ViewId369 = 2131231095;
            
            // aapt resource value: 0x7f080178
            public static int ViewId370 = 2131231096;
            
            // aapt resource value: 0x7f080179
            public static int ViewId371 = 2131231097;
            
            // aapt resource value: 0x7f08017a
            public static int ViewId372 = 2131231098;
            
            // aapt resource value: 0x7f08017b
            public static int ViewId373 = 2131231099;
            
            // aapt resource value: 0x7f08017c
            public static int ViewId374 = 2131231100;
            
            // aapt resource value: 0x7f08017d
            public static int ViewId375 = 2131231101;
            
            // aapt resource value: 0x7f08017f
            public static int ViewId376 = 2131231103;
            
            // aapt resource value: 0x7f080180
            public static int ViewId377 = 2131231104;
            
            // aapt resource value: 0x7f08017e
            public static int ViewId378 = 2131231102;
            
            // aapt resource value: 0x7f080181
            public static int ViewId379 = 2131231105;
            
            // aapt resource value: 0x7f080182
            public static int ViewId380 = 2131231106;
            
            // aapt resource value: 0x7f080183
            public static int ViewId381 = 2131231107;
            
            // aapt resource value: 0x7f080184
            public static int ViewId382 = 2131231108;
            
            // aapt resource value: 0x7f080007
            public static int ViewId383 = 2131230727;
            
            // aapt resource value: 0x7f080185
            public static int ViewId384 = 2131231109;
            
            // aapt resource value: 0x7f080186
            public static int ViewId385 = 2131231110;
            
            // aapt resource value: 0x7f080187
            public static int ViewId386 = 2131231111;
            
            // aapt resource value: 0x7f080188
            public static int ViewId387 = 2131231112;
            
            // aapt resource value: 0x7f080008
            public static int ViewId388 = 2131230728;
            
            // aapt resource value: 0x7f080009
            public static int ViewId389 = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public static int ViewId390 = 2131230730;
            
            // aapt resource value: 0x7f080189
            public static int ViewId391 = 2131231113;
            
            // aapt resource value: 0x7f08018a
            public static int ViewId392 = 2131231114;
            
            // aapt resource value: 0x7f08018b
            public static int ViewId393 = 2131231115;
            
            // aapt resource value: 0x7f08018c
            public static int ViewId394 = 2131231116;
            
            // aapt resource value: 0x7f08018d
            public static int ViewId395 = 2131231117;
            
            // aapt resource value: 0x7f08018e
            public static int ViewId396 = 2131231118;
            
            // aapt resource value: 0x7f08018f
            public static int ViewId397 = 2131231119;
            
            // aapt resource value: 0x7f080190
            public static int ViewId398 = 2131231120;
            
            // aapt resource value: 0x7f080191
            public static int ViewId399 = 2131231121;
            
            // aapt resource value: 0x7f080192
            public static int ViewId400 = 2131231122;
            
            // aapt resource value: 0x7f080193
            public static int ViewId401 = 2131231123;
            
            // aapt resource value: 0x7f080194
            public static int ViewId402 = 2131231124;
            
            // aapt resource value: 0x7f080195
            public static int ViewId403 = 2131231125;
            
            // aapt resource value: 0x7f080196
            public static int ViewId404 = 2131231126;
            
            // aapt resource value: 0x7f080197
            public static int ViewId405 = 2131231127;
            
            // aapt resource value: 0x7f080198
            public static int ViewId406 = 2131231128;
            
            // aapt resource value: 0x7f080199
            public static int ViewId407 = 2131231129;
            
            // aapt resource value: 0x7f08019a
            public static int ViewId408 = 2131231130;
            
            // aapt resource value: 0x7f08019b
            public static int ViewId409 = 2131231131;
            
            // aapt resource value: 0x7f08019c
            public static int ViewId410 = 2131231132;
            
            // aapt resource value: 0x7f08019d
            public static int ViewId411 = 2131231133;
            
            // aapt resource value: 0x7f08019e
            public static int ViewId412 = 2131231134;
            
            // aapt resource value: 0x7f08019f
            public static int ViewId413 = 2131231135;
            
            // aapt resource value: 0x7f0801a0
            public static int ViewId414 = 2131231136;
            
            // aapt resource value: 0x7f0801a1
            public static int ViewId415 = 2131231137;
            
            // aapt resource value: 0x7f0801a2
            public static int ViewId416 = 2131231138;
            
            // aapt resource value: 0x7f0801a3
            public static int ViewId417 = 2131231139;
            
            // aapt resource value: 0x7f0801a4
            public static int ViewId418 = 2131231140;
            
            // aapt resource value: 0x7f0801a5
            public static int ViewId419 = 2131231141;
            
            // aapt resource value: 0x7f0801a6
            public static int ViewId420 = 2131231142;
            
            // aapt resource value: 0x7f0801a7
            public static int ViewId421 = 2131231143;
            
            // aapt resource value: 0x7f0801a8
            public static int ViewId422 = 2131231144;
            
            // aapt resource value: 0x7f0801a9
            public static int ViewId423 = 2131231145;
            
            // aapt resource value: 0x7f0801aa
            public static int ViewId424 = 2131231146;
            
            // aapt resource value: 0x7f0801ab
            public static int ViewId425 = 2131231147;
            
            // aapt resource value: 0x7f0801ac
            public static int ViewId426 = 2131231148;
            
            // aapt resource value: 0x7f08000b
            public static int ViewId427 = 2131230731;
            
            // aapt resource value: 0x7f0801ad
            public static int ViewId428 = 2131231149;
            
            // aapt resource value: 0x7f0801ae
            public static int ViewId429 = 2131231150;
            
            // aapt resource value: 0x7f0801af
            public static int ViewId430 = 2131231151;
            
            // aapt resource value: 0x7f0801b0
            public static int ViewId431 = 2131231152;
            
            // aapt resource value: 0x7f0801b1
            public static int ViewId432 = 2131231153;
            
            // aapt resource value: 0x7f0801b2
            public static int ViewId433 = 2131231154;
            
            // aapt resource value: 0x7f0801b3
            public static int ViewId434 = 2131231155;
            
            // aapt resource value: 0x7f0801b4
            public static int ViewId435 = 2131231156;
            
            // aapt resource value: 0x7f0801b5
            public static int ViewId436 = 2131231157;
            
            // aapt resource value: 0x7f0801b6
            public static int ViewId437 = 2131231158;
            
            // aapt resource value: 0x7f0801b7
            public static int ViewId438 = 2131231159;
            
            // aapt resource value: 0x7f0801b8
            public static int ViewId439 = 2131231160;
            
            // aapt resource value: 0x7f0801b9
            public static int ViewId440 = 2131231161;
            
            // aapt resource value: 0x7f0801ba
            public static int ViewId441 = 2131231162;
            
            // aapt resource value: 0x7f0801bb
            public static int ViewId442 = 2131231163;
            
            // aapt resource value: 0x7f0801bc
            public static int ViewId443 = 2131231164;
            
            // aapt resource value: 0x7f0801bd
            public static int ViewId444 = 2131231165;
            
            // aapt resource value: 0x7f0801be
            public static int ViewId445 = 2131231166;
            
            // aapt resource value: 0x7f0801bf
            public static int ViewId446 = 2131231167;
            
            // aapt resource value: 0x7f0801c0
            public static int ViewId447 = 2131231168;
            
            // aapt resource value: 0x7f0801c1
            public static int ViewId448 = 2131231169;
            
            // aapt resource value: 0x7f0801c2
            public static int ViewId449 = 2131231170;
            
            // aapt resource value: 0x7f0801ca
            public static int ViewId450 = 2131231178;
            
            // aapt resource value: 0x7f0801cb
            public static int ViewId451 = 2131231179;
            
            // aapt resource value: 0x7f0801cc
            public static int ViewId452 = 2131231180;
            
            // aapt resource value: 0x7f0801cd
            public static int ViewId453 = 2131231181;
            
            // aapt resource value: 0x7f0801ce
            public static int ViewId454 = 2131231182;
            
            // aapt resource value: 0x7f0801cf
            public static int ViewId455 = 2131231183;
            
            // aapt resource value: 0x7f0801c3
            public static int ViewId456 = 2131231171;
            
            // aapt resource value: 0x7f0801c4
            public static int ViewId457 = 2131231172;
            
            // aapt resource value: 0x7f0801c5
            public static int ViewId458 = 2131231173;
            
            // aapt resource value: 0x7f0801c6
            public static int ViewId459 = 2131231174;
            
            // aapt resource value: 0x7f0801c7
            public static int ViewId460 = 2131231175;
            
            // aapt resource value: 0x7f0801c8
            public static int ViewId461 = 2131231176;
            
            // aapt resource value: 0x7f0801c9
            public static int ViewId462 = 2131231177;
            
            // aapt resource value: 0x7f0801d0
            public static int ViewId463 = 2131231184;
            
            // aapt resource value: 0x7f0801d1
            public static int ViewId464 = 2131231185;
            
            // aapt resource value: 0x7f0801d2
            public static int ViewId465 = 2131231186;
            
            // aapt resource value: 0x7f0801d3
            public static int ViewId466 = 2131231187;
            
            // aapt resource value: 0x7f0801d4
            public static int ViewId467 = 2131231188;
            
            // aapt resource value: 0x7f0801d5
            public static int ViewId468 = 2131231189;
            
            // aapt resource value: 0x7f0801d6
            public static int ViewId469 = 2131231190;
            
            // aapt resource value: 0x7f0801d7
            public static int ViewId470 = 2131231191;
            
            // aapt resource value: 0x7f08000c
            public static int ViewId471 = 2131230732;
            
            // aapt resource value: 0x7f08000d
            public static int ViewId472 = 2131230733;
            
            // aapt resource value: 0x7f0801d8
            public static int ViewId473 = 2131231192;
            
            // aapt resource value: 0x7f0801d9
            public static int ViewId474 = 2131231193;
            
            // aapt resource value: 0x7f0801da
            public static int ViewId475 = 2131231194;
            
            // aapt resource value: 0x7f0801db
            public static int ViewId476 = 2131231195;
            
            // aapt resource value: 0x7f0801dc
            public static int ViewId477 = 2131231196;
            
            // aapt resource value: 0x7f0801dd
            public static int ViewId478 = 2131231197;
            
            // aapt resource value: 0x7f0801de
            public static int ViewId479 = 2131231198;
            
            // aapt resource value: 0x7f0801df
            public static int ViewId480 = 2131231199;
            
            // aapt resource value: 0x7f0801e0
            public static int ViewId481 = 2131231200;
            
            // aapt resource value: 0x7f0801e1
            public static int ViewId482 = 2131231201;
            
            // aapt resource value: 0x7f0801e2
            public static int ViewId483 = 2131231202;
            
            // aapt resource value: 0x7f0801e3
            public static int ViewId484 = 2131231203;
            
            // aapt resource value: 0x7f0801e4
            public static int ViewId485 = 2131231204;
            
            // aapt resource value: 0x7f0801e5
            public static int ViewId486 = 2131231205;
            
            // aapt resource value: 0x7f0801e6
            public static int ViewId487 = 2131231206;
            
            // aapt resource value: 0x7f0801e7
            public static int ViewId488 = 2131231207;
            
            // aapt resource value: 0x7f0801e8
            public static int ViewId489 = 2131231208;
            
            // aapt resource value: 0x7f0801e9
            public static int ViewId490 = 2131231209;
            
            // aapt resource value: 0x7f0801ea
            public static int ViewId491 = 2131231210;
            
            // aapt resource value: 0x7f0801eb
            public static int ViewId492 = 2131231211;
            
            // aapt resource value: 0x7f0801ec
            public static int ViewId493 = 2131231212;
            
            // aapt resource value: 0x7f0801ed
            public static int ViewId494 = 2131231213;
            
            // aapt resource value: 0x7f0801ee
            public static int ViewId495 = 2131231214;
            
            // aapt resource value: 0x7f0801ef
            public static int ViewId496 = 2131231215;
            
            // aapt resource value: 0x7f0801f1
            public static int ViewId497 = 2131231217;
            
            // aapt resource value: 0x7f0801f0
            public static int ViewId498 = 2131231216;
            
            // aapt resource value: 0x7f0801f2
            public static int ViewId499 = 2131231218;
            
            // aapt resource value: 0x7f0801f3
            public static int ViewId500 = 2131231219;
            
            // aapt resource value: 0x7f0801f4
            public static int ViewId501 = 2131231220;
            
            // aapt resource value: 0x7f0801f5
            public static int ViewId502 = 2131231221;
            
            // aapt resource value: 0x7f0801f6
            public static int ViewId503 = 2131231222;
            
            // aapt resource value: 0x7f0801f7
            public static int ViewId504 = 2131231223;
            
            /// <summary>
            /// Runs once, before the first read of any ViewIds field. This guarantees that the
            /// refreshed values, not only the initialisers, are what callers receive. Without it,
            /// callers would see only the field initialisers above.
            /// </summary>
            static ViewIds()
            {
                // This is the same runtime refresh as in StringIds, but it is triggered
                // separately. Reading a StringIds field does not initialise ViewIds, and reading a
                // ViewIds field does not initialise StringIds. A failure here surfaces as a
                // TypeInitializationException at the first ViewIds access.
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            /// <summary>
            /// Blocks instantiation, because the class only carries static identifiers.
            /// </summary>
            private ViewIds()
            {
            }
        }

        public partial class OtherIds
        {
            
            /// <summary>
            /// None of the OtherIds fields has an initialiser. In this declaration, no constructor
            /// assigns them either. Each one holds the default 0 until some other code writes a
            /// value into it. Callers that read a field before such an assignment get 0, so check
            /// for that value before passing it on as a resource identifier.
            /// </summary>
            public static int ResourceId001;
            
            public static int ResourceId002;
            
            public static int ResourceId003;
            
            public static int ResourceId004;
            
            public static int ResourceId005;
            
            public static int ResourceId006;
            
            public static int ResourceId007;
            
            public static int ResourceId008;
            
            public static int ResourceId009;
            
            public static int ResourceId010;
            
            public static int ResourceId011;
            
            public static int ResourceId012;
            
            public static int ResourceId013;
            
            public static int ResourceId014;
            
            public static int ResourceId015;
            
            public static int ResourceId016;
            
            public static int ResourceId017;
            
            public static int ResourceId018;
            
            public static int ResourceId019;
            
            public static int ResourceId020;
            
            public static int ResourceId021;
            
            public static int ResourceId022;
            
            public static int ResourceId023;
            
            public static int ResourceId024;
            
            public static int ResourceId025;
            
            public static int ResourceId026;
            
            public static int ResourceId027;
            
            public static int ResourceId028;
            
            public static int ResourceId029;
            
            public static int ResourceId030;
        }
    }
}
#pragma warning restore 1591
