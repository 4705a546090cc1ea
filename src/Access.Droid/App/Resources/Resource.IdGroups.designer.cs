#pragma warning disable 1591

namespace App.Resources {
	
	
	/// <summary>
	///  Resource Utility class - programmatic access to resource IDs
	/// </summary>
	public partial class Resource {
		
		public partial class OtherIds {
			
			static OtherIds() {
				ResourceId001 = 2131296256;
				ResourceId002 = 2131296257;
				ResourceId003 = 2131296258;
				ResourceId004 = 2131296259;
				ResourceId005 = 2131296260;
				ResourceId006 = 2131296261;
				ResourceId007 = 2131296262;
				ResourceId008 = 2131296263;
				ResourceId009 = 2131296264;
				ResourceId010 = 2131296265;
				ResourceId011 = 2131296266;
				ResourceId012 = 2131296267;
				ResourceId013 = 2131296268;
				ResourceId014 = 2131296269;
				ResourceId015 = 2131296270;
				ResourceId016 = 2131296271;
				ResourceId017 = 2131296272;
				ResourceId018 = 2131296273;
				ResourceId019 = 2131296274;
				ResourceId020 = 2131296275;
				ResourceId021 = 2131296276;
				ResourceId022 = 2131296277;
				ResourceId023 = 2131296278;
				ResourceId024 = 2131296279;
				ResourceId025 = 2131296280;
				ResourceId026 = 2131296281;
				ResourceId027 = 2131296282;
				ResourceId028 = 2131296283;
				ResourceId029 = 2131296284;
				ResourceId030 = 2131296285;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private OtherIds() {
			}
		}
		
		public partial class IdGroupTwo {
			
			public static int Id001 = 2131361792;
			
			public static int Id002 = 2131361793;
			
			public static int Id003 = 2131361794;
			
			public static int Id004 = 2131361795;
			
			public static int Id005 = 2131361796;
			
			public static int Id006 = 2131361797;
			
			public static int Id007 = 2131361798;
			
			public static int Id008 = 2131361799;
			
			public static int Id009 = 2131361800;
			
			public static int Id010 = 2131361801;
			
			public static int Id011 = 2131361802;
			
			static IdGroupTwo() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private IdGroupTwo() {
			}
		}
		
		public partial class IdGroupThree {
			
			public static int Id001 = 2131427328;
			
			public static int Id002 = 2131427329;
			
			public static int Id003 = 2131427330;
			
			public static int Id004 = 2131427331;
			
			public static int Id005 = 2131427332;
			
			public static int Id006 = 2131427333;
			
			public static int Id007 = 2131427334;
			
			public static int Id008 = 2131427335;
			
			public static int Id009 = 2131427336;
			
			public static int Id010 = 2131427337;
			
			public static int Id011 = 2131427338;
			
			public static int Id012 = 2131427339;
			
			public static int Id013 = 2131427340;
			
			public static int Id014 = 2131427341;
			
			public static int Id015 = 2131427342;
			
			public static int Id016 = 2131427343;
			
			public static int Id017 = 2131427344;
			
			public static int Id018 = 2131427345;
			
			public static int Id019 = 2131427346;
			
			public static int Id020 = 2131427347;
			
			public static int Id021 = 2131427348;
			
			public static int Id022 = 2131427349;
			
			public static int Id023 = 2131427350;
			
			public static int Id024 = 2131427351;
			
			public static int Id025 = 2131427352;
			
			public static int Id026 = 2131427353;
			
			public static int Id027 = 2131427354;
			
			public static int Id028 = 2131427355;
			
			public static int Id029 = 2131427356;
			
			public static int Id030 = 2131427357;
			
			public static int Id031 = 2131427358;
			
			public static int Id032 = 2131427359;
			
			public static int Id033 = 2131427360;
			
			public static int Id034 = 2131427361;
			
			public static int Id035 = 2131427362;
			
			public static int Id036 = 2131427363;
			
			public static int Id037 = 2131427364;
			
			public static int Id038 = 2131427365;
			
			public static int Id039 = 2131427366;
			
			public static int Id040 = 2131427367;
			
			public static int Id041 = 2131427368;
			
			public static int Id042 = 2131427369;
			
			public static int Id043 = 2131427370;
			
			public static int Id044 = 2131427371;
			
			public static int Id045 = 2131427372;
			
			public static int Id046 = 2131427373;
			
			public static int Id047 = 2131427374;
			
			public static int Id048 = 2131427375;
			
			public static int Id049 = 2131427376;
			
			public static int Id050 = 2131427377;
			
			public static int Id051 = 2131427378;
			
			public static int Id052 = 2131427379;
			
			public static int Id053 = 2131427380;
			
			public static int Id054 = 2131427385;
			
			public static int Id055 = 2131427386;
			
			public static int Id056 = 2131427381;
			
			public static int Id057 = 2131427382;
			
			public static int Id058 = 2131427383;
			
			public static int Id059 = 2131427384;
			
			public static int Id060 = 2131427387;
			
			public static int Id061 = 2131427388;
			
			public static int Id062 = 2131427391;
			
			public static int Id063 = 2131427392;
			
			public static int Id064 = 2131427393;
			
			public static int Id065 = 2131427389;
			
			public static int Id066 = 2131427390;
			
			public static int Id067 = 2131427394;
			
			public static int Id068 = 2131427395;
			
			public static int Id069 = 2131427396;
			
			public static int Id070 = 2131427397;
			
			public static int Id071 = 2131427398;
			
			public static int Id072 = 2131427399;
			
			public static int Id073 = 2131427400;
			
			public static int Id074 = 2131427402;
			
			public static int Id075 = 2131427401;
			
			public static int Id076 = 2131427403;
			
			public static int Id077 = 2131427404;
			
			public static int Id078 = 2131427407;
			
			public static int Id079 = 2131427405;
			
			public static int Id080 = 2131427406;
			
			public static int Id081 = 2131427408;
			
			public static int Id082 = 2131427409;
			
			public static int Id083 = 2131427410;
			
			public static int Id084 = 2131427411;
			
			public static int Id085 = 2131427412;
			
			public static int Id086 = 2131427413;
			
			public static int Id087 = 2131427414;
			
			public static int Id088 = 2131427415;
			
			public static int Id089 = 2131427416;
			
			public static int Id090 = 2131427417;
			
			public static int Id091 = 2131427418;
			
			public static int Id092 = 2131427419;
			
			public static int Id093 = 2131427420;
			
			public static int Id094 = 2131427421;
			
			public static int Id095 = 2131427422;
			
			public static int Id096 = 2131427423;
			
			public static int Id097 = 2131427424;
			
			public static int Id098 = 2131427425;
			
			public static int Id099 = 2131427426;
			
			public static int Id100 = 2131427427;
			
			public static int Id101 = 2131427428;
			
			public static int Id102 = 2131427429;
			
			public static int Id103 = 2131427430;
			
			public static int Id104 = 2131427431;
			
			public static int Id105 = 2131427432;
			
			public static int Id106 = 2131427433;
			
			public static int Id107 = 2131427434;
			
			public static int Id108 = 2131427435;
			
			public static int Id109 = 2131427436;
			
			public static int Id110 = 2131427437;
			
			public static int Id111 = 2131427438;
			
			public static int Id112 = 2131427439;
			
			public static int Id113 = 2131427440;
			
			public static int Id114 = 2131427441;
			
			public static int Id115 = 2131427442;
			
			public static int Id116 = 2131427443;
			
			public static int Id117 = 2131427444;
			
			public static int Id118 = 2131427445;
			
			public static int Id119 = 2131427446;
			
			public static int Id120 = 2131427447;
			
			public static int Id121 = 2131427448;
			
			public static int Id122 = 2131427449;
			
			public static int Id123 = 2131427450;
			
			public static int Id124 = 2131427451;
			
			public static int Id125 = 2131427452;
			
			public static int Id126 = 2131427453;
			
			public static int Id127 = 2131427454;
			
			public static int Id128 = 2131427455;
			
			public static int Id129 = 2131427456;
			
			public static int Id130 = 2131427457;
			
			public static int Id131 = 2131427458;
			
			public static int Id132 = 2131427459;
			
			public static int Id133 = 2131427460;
			
			public static int Id134 = 2131427461;
			
			public static int Id135 = 2131427462;
			
			public static int Id136 = 2131427463;
			
			public static int Id137 = 2131427464;
			
			public static int Id138 = 2131427465;
			
			public static int Id139 = 2131427466;
			
			public static int Id140 = 2131427467;
			
			public static int Id141 = 2131427468;
			
			public static int Id142 = 2131427469;
			
			public static int Id143 = 2131427470;
			
			public static int Id144 = 2131427475;
			
			public static int Id145 = 2131427471;
			
			public static int Id146 = 2131427472;
			
			public static int Id147 = 2131427473;
			
			public static int Id148 = 2131427474;
			
			public static int Id149 = 2131427476;
			
			static IdGroupThree() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private IdGroupThree() {
			}
		}
		
		public partial class IdGroupFour {
			
			public static int Id001 = 2131492864;
			
			static IdGroupFour() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private IdGroupFour() {
			}
		}
		
		public partial class IdGroupFive {
			
			public static int Id001 = 2131558400;
			
			public static int Id002 = 2131558401;
			
			public static int Id003 = 2131558402;
			
			public static int Id004 = 2131558403;
			
			public static int Id005 = 2131558405;
			
			public static int Id006 = 2131558404;
			
			public static int Id007 = 2131558406;
			
			public static int Id008 = 2131558407;
			
			public static int Id009 = 2131558408;
			
			public static int Id010 = 2131558409;
			
			public static int Id011 = 2131558410;
			
			public static int Id012 = 2131558411;
			
			public static int Id013 = 2131558412;
			
			public static int Id014 = 2131558413;
			
			public static int Id015 = 2131558414;
			
			public static int Id016 = 2131558415;
			
			public static int Id017 = 2131558416;
			
			public static int Id018 = 2131558417;
			
			public static int Id019 = 2131558419;
			
			public static int Id020 = 2131558420;
			
			public static int Id021 = 2131558421;
			
			public static int Id022 = 2131558422;
			
			public static int Id023 = 2131558423;
			
			public static int Id024 = 2131558418;
			
			public static int Id025 = 2131558424;
			
			public static int Id026 = 2131558425;
			
			public static int Id027 = 2131558426;
			
			public static int Id028 = 2131558427;
			
			public static int Id029 = 2131558429;
			
			public static int Id030 = 2131558428;
			
			public static int Id031 = 2131558430;
			
			public static int Id032 = 2131558431;
			
			public static int Id033 = 2131558432;
			
			public static int Id034 = 2131558433;
			
			public static int Id035 = 2131558434;
			
			public static int Id036 = 2131558435;
			
			public static int Id037 = 2131558436;
			
			public static int Id038 = 2131558437;
			
			public static int Id039 = 2131558438;
			
			public static int Id040 = 2131558439;
			
			public static int Id041 = 2131558440;
			
			public static int Id042 = 2131558441;
			
			public static int Id043 = 2131558442;
			
			public static int Id044 = 2131558443;
			
			public static int Id045 = 2131558444;
			
			public static int Id046 = 2131558445;
			
			public static int Id047 = 2131558446;
			
			public static int Id048 = 2131558447;
			
			public static int Id049 = 2131558448;
			
			public static int Id050 = 2131558449;
			
			public static int Id051 = 2131558450;
			
			public static int Id052 = 2131558451;
			
			public static int Id053 = 2131558452;
			
			public static int Id054 = 2131558453;
			
			public static int Id055 = 2131558454;
			
			public static int Id056 = 2131558455;
			
			public static int Id057 = 2131558456;
			
			public static int Id058 = 2131558457;
			
			public static int Id059 = 2131558458;
			
			public static int Id060 = 2131558459;
			
			public static int Id061 = 2131558460;
			
			public static int Id062 = 2131558461;
			
			public static int Id063 = 2131558462;
			
			public static int Id064 = 2131558463;
			
			public static int Id065 = 2131558464;
			
			public static int Id066 = 2131558465;
			
			public static int Id067 = 2131558466;
			
			public static int Id068 = 2131558467;
			
			public static int Id069 = 2131558468;
			
			public static int Id070 = 2131558469;
			
			public static int Id071 = 2131558470;
			
			public static int Id072 = 2131558471;
			
			public static int Id073 = 2131558472;
			
			public static int Id074 = 2131558473;
			
			public static int Id075 = 2131558474;
			
			public static int Id076 = 2131558475;
			
			public static int Id077 = 2131558476;
			
			public static int Id078 = 2131558477;
			
			public static int Id079 = 2131558478;
			
			public static int Id080 = 2131558479;
			
			public static int Id081 = 2131558480;
			
			public static int Id082 = 2131558481;
			
			public static int Id083 = 2131558482;
			
			public static int Id084 = 2131558483;
			
			public static int Id085 = 2131558484;
			
			public static int Id086 = 2131558485;
			
			public static int Id087 = 2131558486;
			
			public static int Id088 = 2131558487;
			
			public static int Id089 = 2131558488;
			
			public static int Id090 = 2131558489;
			
			public static int Id091 = 2131558490;
			
			public static int Id092 = 2131558491;
			
			public static int Id093 = 2131558492;
			
			public static int Id094 = 2131558493;
			
			public static int Id095 = 2131558494;
			
			public static int Id096 = 2131558495;
			
			public static int Id097 = 2131558496;
			
			public static int Id098 = 2131558497;
			
			public static int Id099 = 2131558498;
			
			public static int Id100 = 2131558499;
			
			public static int Id101 = 2131558500;
			
			public static int Id102 = 2131558501;
			
			public static int Id103 = 2131558502;
			
			public static int Id104 = 2131558503;
			
			public static int Id105 = 2131558504;
			
			public static int Id106 = 2131558505;
			
			public static int Id107 = 2131558506;
			
			public static int Id108 = 2131558507;
			
			public static int Id109 = 2131558508;
			
			public static int Id110 = 2131558509;
			
			public static int Id111 = 2131558510;
			
			public static int Id112 = 2131558511;
			
			public static int Id113 = 2131558512;
			
			public static int Id114 = 2131558513;
			
			public static int Id115 = 2131558514;
			
			public static int Id116 = 2131558515;
			
			public static int Id117 = 2131558516;
			
			public static int Id118 = 2131558517;
			
			public static int Id119 = 2131558518;
			
			public static int Id120 = 2131558519;
			
			public static int Id121 = 2131558520;
			
			public static int Id122 = 2131558521;
			
			public static int Id123 = 2131558522;
			
			public static int Id124 = 2131558523;
			
			public static int Id125 = 2131558524;
			
			public static int Id126 = 2131558525;
			
			public static int Id127 = 2131558526;
			
			public static int Id128 = 2131558527;
			
			public static int Id129 = 2131558528;
			
			public static int Id130 = 2131558529;
			
			public static int Id131 = 2131558530;
			
			public static int Id132 = 2131558531;
			
			public static int Id133 = 2131558532;
			
			public static int Id134 = 2131558533;
			
			public static int Id135 = 2131558534;
			
			public static int Id136 = 2131558535;
			
			public static int Id137 = 2131558536;
			
			static IdGroupFive() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private IdGroupFive() {
			}
		}
		
		public partial class IdGroupSix {
			
			public static int Id001;
			
			public static int Id002;
			
			public static int Id003;
			
			public static int Id004;
			
			public static int Id005;
			
			public static int Id006;
			
			public static int Id007;
			
			public static int Id008;
			
			public static int Id009;
			
			public static int Id010;
			
			public static int Id011;
			
			public static int Id012;
			
			public static int Id013;
			
			public static int Id014;
			
			public static int Id015;
			
			public static int Id016;
			
			public static int Id017;
			
			public static int Id018;
			
			public static int Id019;
			
			public static int Id020;
			
			public static int Id021;
			
			public static int Id022;
			
			public static int Id023;
			
			public static int Id024;
			
			public static int Id025;
			
			public static int Id026;
			
			public static int Id027;
			
			public static int Id028;
			
			public static int Id029;
			
			public static int Id030;
			
			public static int Id031;
			
			public static int Id032;
			
			public static int Id033;
			
			public static int Id034;
			
			public static int Id035;
			
			public static int Id036;
			
			public static int Id037;
			
			public static int Id038;
			
			public static int Id039;
			
			public static int Id040;
			
			public static int Id041;
			
			public static int Id042;
			
			public static int Id043;
			
			public static int Id044;
			
			public static int Id045;
			
			public static int Id046;
			
			public static int Id047;
			
			public static int Id048;
			
			public static int Id049;
			
			public static int Id050;
			
			public static int Id051;
			
			public static int Id052;
			
			public static int Id053;
			
			public static int Id054;
			
			public static int Id055;
			
			public static int Id056;
			
			public static int Id057;
			
			public static int Id058;
			
			public static int Id059;
			
			public static int Id060;
			
			public static int Id061;
			
			public static int Id062;
			
			public static int Id063;
			
			public static int Id064;
			
			public static int Id065;
			
			public static int Id066;
			
			public static int Id067;
			
			public static int Id068;
			
			public static int Id069;
			
			public static int Id070;
			
			public static int Id071;
			
			public static int Id072;
			
			public static int Id073;
			
			public static int Id074;
			
			public static int Id075;
			
			public static int Id076;
			
			public static int Id077;
			
			public static int Id078;
			
			public static int Id079;
			
			public static int Id080;
			
			public static int Id081;
			
			public static int Id082;
			
			public static int Id083;
			
			public static int Id084;
			
			public static int Id085;
			
			public static int Id086;
			
			public static int Id087;
			
			public static int Id088;
			
			public static int Id089;
			
			public static int Id090;
			
			public static int Id091;
			
			public static int Id092;
			
			public static int Id093;
			
			public static int Id094;
			
			public static int Id095;
			
			public static int Id096;
			
			public static int Id097;
			
			public static int Id098;
			
			public static int Id099;
			
			public static int Id100;
			
			public static int Id101;
			
			public static int Id102;
			
			public static int Id103;
			
			public static int Id104;
			
			public static int Id105;
			
			public static int Id106;
			
			public static int Id107;
			
			public static int Id108;
			
			public static int Id109;
			
			public static int Id110;
			
			public static int Id111;
			
			public static int Id112;
			
			public static int Id113;
			
			public static int Id114;
			
			public static int Id115;
			
			public static int Id116;
			
			public static int Id117;
			
			public static int Id118;
			
			public static int Id119;
			
			public static int Id120;
			
			public static int Id121;
			
			public static int Id122;
			
			public static int Id123;
			
			public static int Id124;
			
			public static int Id125;
			
			public static int Id126;
			
			public static int Id127;
			
			public static int Id128;
			
			public static int Id129;
			
			public static int Id130;
			
			public static int Id131;
			
			public static int Id132;
			
			public static int Id133;
			
			public static int Id134;
			
			public static int Id135;
			
			public static int Id136;
			
			public static int Id137;
			
			public static int Id138;
			
			public static int Id139;
			
			public static int Id140;
			
			public static int Id141;
			
			public static int Id142;
			
			public static int Id143;
			
			public static int Id144;
			
			public static int Id145;
			
			public static int Id146;
			
			public static int Id147;
			
			public static int Id148;
			
			public static int Id149;
			
			public static int Id150;
			
			public static int Id151;
			
			public static int Id152;
			
			public static int Id153;
			
			public static int Id154;
			
			public static int Id155;
			
			public static int Id156;
			
			public static int Id157;
			
			public static int Id158;
			
			public static int Id159;
			
			public static int Id160;
			
			public static int Id161;
			
			public static int Id162;
			
			public static int Id163;
			
			public static int Id164;
			
			public static int Id165;
			
			public static int Id166;
			
			public static int Id167;
			
			public static int Id168;
			
			public static int Id169;
			
			public static int Id170;
			
			public static int Id171;
			
			public static int Id172;
			
			public static int Id173;
			
			public static int Id174;
			
			public static int Id175;
			
			public static int Id176;
			
			public static int Id177;
			
			public static int Id178;
			
			public static int Id179;
			
			public static int Id180;
			
			public static int Id181;
			
			public static int Id182;
			
			public static int Id183;
			
			public static int Id184;
			
			public static int Id185;
			
			public static int Id186;
			
			public static int Id187;
			
			public static int Id188;
			
			public static int Id189;
			
			public static int Id190;
			
			public static int Id191;
			
			public static int Id192;
			
			public static int Id193;
			
			public static int Id194;
			
			public static int Id195;
			
			public static int Id196;
			
			public static int Id197;
			
			public static int Id198;
			
			public static int Id199;
			
			public static int Id200;
			
			public static int Id201;
			
			public static int Id202;
			
			public static int Id203;
			
			public static int Id204;
			
			public static int Id205;
			
			public static int Id206;
			
			public static int Id207;
			
			public static int Id208;
			
			public static int Id209;
			
			public static int Id210;
			
			public static int Id211;
			
			public static int Id212;
			
			public static int Id213;
			
			public static int Id214;
			
			public static int Id215;
			
			public static int Id216;
			
			public static int Id217;
			
			public static int Id218;
			
			public static int Id219;
			
			public static int Id220;
			
			public static int Id221;
			
			public static int Id222;
			
			public static int Id223;
			
			public static int Id224;
			
			public static int Id225;
			
			public static int Id226;
			
			public static int Id227;
			
			public static int Id228;
			
			public static int Id229;
			
			public static int Id230;
			
			public static int Id231;
			
			public static int Id232;
			
			public static int Id233;
			
			public static int Id234;
			
			public static int Id235;
			
			public static int Id236;
			
			public static int Id237;
			
			public static int Id238;
			
			public static int Id239;
			
			public static int Id240;
			
			public static int Id241;
			
			public static int Id242;
			
			public static int Id243;
			
			public static int Id244;
			
			public static int Id245;
			
			public static int Id246;
			
			public static int Id247;
			
			public static int Id248;
			
			public static int Id249;
			
			public static int Id250;
			
			public static int Id251;
			
			public static int Id252;
			
			public static int Id253;
			
			public static int Id254;
			
			public static int Id255;
			
			public static int Id256;
			
			public static int Id257;
			
			public static int Id258;
			
			public static int Id259;
			
			public static int Id260;
			
			public static int Id261;
			
			public static int Id262;
			
			public static int Id263;
			
			public static int Id264;
			
			public static int Id265;
			
			public static int Id266;
			
			public static int Id267;
			
			public static int Id268;
			
			public static int Id269;
			
			public static int Id270;
			
			public static int Id271;
			
			public static int Id272;
			
			public static int Id273;
			
			public static int Id274;
			
			public static int Id275;
			
			public static int Id276;
			
			public static int Id277;
			
			public static int Id278;
			
			public static int Id279;
			
			public static int Id280;
			
			public static int Id281;
			
			public static int Id282;
			
			public static int Id283;
			
			public static int Id284;
			
			public static int Id285;
			
			public static int Id286;
			
			public static int Id287;
			
			public static int Id288;
			
			public static int Id289;
			
			public static int Id290;
			
			public static int Id291;
			
			public static int Id292;
			
			public static int Id293;
			
			public static int Id294;
			
			public static int Id295;
			
			public static int Id296;
			
			public static int Id297;
			
			public static int Id298;
			
			public static int Id299;
			
			public static int Id300;
			
			public static int Id301;
			
			public static int Id302;
			
			public static int Id303;
			
			public static int Id304;
			
			public static int Id305;
			
			public static int Id306;
			
			public static int Id307;
			
			public static int Id308;
			
			public static int Id309;
			
			public static int Id310;
			
			public static int Id311;
			
			public static int Id312;
			
			public static int Id313;
			
			public static int Id314;
			
			public static int Id315;
			
			public static int Id316;
			
			public static int Id317;
			
			public static int Id318;
			
			public static int Id319;
			
			public static int Id320;
			
			public static int Id321;
			
			public static int Id322;
			
			public static int Id323;
			
			public static int Id324;
			
			public static int Id325;
			
			public static int Id326;
			
			public static int Id327;
			
			public static int Id328;
			
			public static int Id329;
			
			public static int Id330;
			
			public static int Id331;
			
			public static int Id332;
			
			public static int Id333;
			
			public static int Id334;
			
			public static int Id335;
			
			public static int Id336;
			
			public static int Id337;
			
			public static int Id338;
			
			public static int Id339;
			
			public static int Id340;
			
			public static int Id341;
			
			public static int Id342;
			
			public static int Id343;
			
			public static int Id344;
			
			public static int Id345;
			
			public static int Id346;
			
			public static int Id347;
			
			public static int Id348;
			
			public static int Id349;
			
			public static int Id350;
			
			public static int Id351;
			
			public static int Id352;
			
			public static int Id353;
			
			public static int Id354;
			
			public static int Id355;
			
			public static int Id356;
			
			public static int Id357;
			
			public static int Id358;
			
			public static int Id359;
			
			public static int Id360;
			
			public static int Id361;
			
			public static int Id362;
			
			public static int Id363;
			
			public static int Id364;
			
			public static int Id365;
			
			public static int Id366;
			
			public static int Id367;
			
			public static int Id368;
			
			public static int Id369;
			
			public static int Id370;
			
			public static int Id371;
			
			public static int Id372;
			
			public static int Id373;
			
			public static int Id374;
			
			public static int Id375;
			
			public static int Id376;
			
			public static int Id377;
			
			public static int Id378;
			
			public static int Id379;
			
			public static int Id380;
			
			public static int Id381;
			
			public static int Id382;
			
			public static int Id383;
			
			public static int Id384;
			
			public static int Id385;
			
			public static int Id386;
			
			public static int Id387;
			
			public static int Id388;
			
			public static int Id389;
			
			public static int Id390;
			
			public static int Id391;
			
			public static int Id392;
			
			public static int Id393;
			
			public static int Id394;
			
			public static int Id395;
			
			public static int Id396;
			
			public static int Id397;
			
			public static int Id398;
			
			public static int Id399;
			
			public static int Id400;
			
			public static int Id401;
			
			public static int Id402;
			
			public static int Id403;
			
			public static int Id404;
			
			public static int Id405;
			
			public static int Id406;
			
			public static int Id407;
			
			public static int Id408;
			
			public static int Id409;
			
			public static int Id410;
			
			public static int Id411;
			
			public static int Id412;
			
			public static int Id413;
			
			public static int Id414;
			
			public static int Id415;
			
			public static int Id416;
			
			public static int Id417;
			
			public static int Id418;
			
			public static int Id419;
			
			public static int Id420;
			
			public static int Id421;
			
			public static int Id422;
			
			public static int Id423;
			
			public static int Id424;
			
			public static int Id425;
			
			public static int Id426;
			
			public static int Id427;
			
			public static int Id428;
			
			public static int Id429;
			
			public static int Id430;
			
			public static int Id431;
			
			public static int Id432;
			
			public static int Id433;
			
			public static int Id434;
			
			public static int Id435;
			
			public static int Id436;
			
			public static int Id437;
			
			public static int Id438;
			
			public static int Id439;
			
			public static int Id440;
			
			public static int Id441;
			
			public static int Id442;
			
			public static int Id443;
			
			public static int Id444;
			
			public static int Id445;
			
			public static int Id446;
			
			public static int Id447;
			
			public static int Id448;
			
			public static int Id449;
			
			public static int Id450;
			
			public static int Id451;
			
			public static int Id452;
			
			public static int Id453;
			
			public static int Id454;
			
			public static int Id455;
			
			public static int Id456;
			
			public static int Id457;
			
			public static int Id458;
			
			public static int Id459;
			
			public static int Id460;
			
			public static int Id461;
			
			public static int Id462;
			
			public static int Id463;
			
			public static int Id464;
			
			public static int Id465;
			
			public static int Id466;
			
			public static int Id467;
			
			public static int Id468;
			
			public static int Id469;
			
			public static int Id470;
			
			public static int Id471;
			
			public static int Id472;
			
			public static int Id473;
			
			public static int Id474;
			
			public static int Id475;
			
			public static int Id476;
			
			public static int Id477;
			
			public static int Id478;
			
			public static int Id479;
			
			public static int Id480;
			
			public static int Id481;
			
			public static int Id482;
			
			public static int Id483;
			
			public static int Id484;
			
			public static int Id485;
			
			public static int Id486;
			
			public static int Id487;
			
			public static int Id488;
			
			public static int Id489;
			
			public static int Id490;
			
			public static int Id491;
			
			public static int Id492;
			
			public static int Id493;
			
			public static int Id494;
			
			public static int Id495;
			
			public static int Id496;
			
			public static int Id497;
			
			public static int Id498;
			
			public static int Id499;
			
			public static int Id500;
			
			public static int Id501;
			
			public static int Id502;
			
			public static int Id503;
			
			public static int Id504;
			
			public static int Id505;
			
			public static int Id506;
			
			public static int Id507;
			
			public static int Id508;
			
			public static int Id509;
			
			public static int Id510;
			
			public static int Id511;
			
			public static int Id512;
			
			public static int Id513;
			
			public static int Id514;
			
			public static int Id515;
			
			public static int Id516;
			
			public static int Id517;
			
			public static int Id518;
			
			public static int Id519;
			
			public static int Id520;
			
			public static int Id521;
			
			public static int Id522;
			
			public static int Id523;
			
			public static int Id524;
			
			public static int Id525;
			
			public static int Id526;
			
			public static int Id527;
			
			public static int Id528;
			
			public static int Id529;
			
			public static int Id530;
			
			public static int Id531;
			
			public static int Id532;
			
			public static int Id533;
			
			public static int Id534;
			
			public static int Id535;
			
			public static int Id536;
			
			public static int Id537;
			
			public static int Id538;
			
			public static int Id539;
			
			public static int Id540;
			
			public static int Id541;
			
			public static int Id542;
			
			public static int Id543;
			
			public static int Id544;
			
			public static int Id545;
			
			public static int Id546;
			
			public static int Id547;
			
			public static int Id548;
			
			public static int Id549;
			
			public static int Id550;
			
			public static int Id551;
			
			public static int Id552;
			
			public static int Id553;
			
			public static int Id554;
			
			public static int Id555;
			
			public static int Id556;
			
			public static int Id557;
			
			public static int Id558;
			
			public static int Id559;
			
			public static int Id560;
			
			public static int Id561;
			
			public static int Id562;
			
			public static int Id563;
			
			public static int Id564;
			
			public static int Id565;
			
			public static int Id566;
			
			public static int Id567;
			
			public static int Id568;
			
			public static int Id569;
			
			public static int Id570;
			
			public static int Id571;
			
			public static int Id572;
			
			public static int Id573;
			
			public static int Id574;
			
			public static int Id575;
			
			public static int Id576;
			
			public static int Id577;
			
			public static int Id578;
			
			public static int Id579;
			
			public static int Id580;
			
			public static int Id581;
			
			public static int Id582;
			
			public static int Id583;
			
			public static int Id584;
			
			public static int Id585;
			
			public static int Id586;
			
			public static int Id587;
			
			public static int Id588;
			
			public static int Id589;
			
			public static int Id590;
			
			public static int Id591;
			
			public static int Id592;
			
			public static int Id593;
			
			public static int Id594;
			
			public static int Id595;
			
			public static int Id596;
			
			public static int Id597;
			
			public static int Id598;
			
			public static int Id599;
			
			public static int Id600;
			
			public static int Id601;
			
			public static int Id602;
			
			public static int Id603;
			
			public static int Id604;
			
			public static int Id605;
			
			public static int Id606;
			
			public static int Id607;
			
			public static int Id608;
			
			public static int Id609;
			
			public static int Id610;
			
			public static int Id611;
			
			public static int Id612;
			
			public static int Id613;
			
			public static int Id614;
			
			public static int Id615;
			
			public static int Id616;
			
			public static int Id617;
			
			public static int Id618;
			
			public static int Id619;
			
			public static int Id620;
			
			public static int Id621;
			
			public static int Id622;
			
			public static int Id623;
			
			public static int Id624;
			
			public static int Id625;
			
			public static int Id626;
			
			public static int Id627;
			
			public static int Id628;
			
			public static int Id629;
			
			public static int Id630;
			
			public static int Id631;
			
			public static int Id632;
			
			public static int Id633;
			
			public static int Id634;
			
			public static int Id635;
			
			public static int Id636;
			
			public static int Id637;
			
			public static int Id638;
			
			public static int Id639;
			
			public static int Id640;
			
			public static int Id641;
			
			public static int Id642;
			
			public static int Id643;
			
			public static int Id644;
			
			public static int Id645;
			
			public static int Id646;
			
			public static int Id647;
			
			public static int Id648;
			
			public static int Id649;
			
			public static int Id650;
			
			public static int Id651;
			
			public static int Id652;
			
			public static int Id653;
			
			public static int Id654;
			
			public static int Id655;
			
			public static int Id656;
			
			public static int Id657;
			
			public static int Id658;
			
			public static int Id659;
			
			public static int Id660;
			
			public static int Id661;
			
			public static int Id662;
			
			public static int Id663;
			
			public static int Id664;
			
			public static int Id665;
			
			public static int Id666;
			
			public static int Id667;
			
			public static int Id668;
			
			public static int Id669;
			
			public static int Id670;
			
			public static int Id671;
			
			public static int Id672;
			
			public static int Id673;
			
			public static int Id674;
			
			public static int Id675;
			
			public static int Id676;
			
			public static int Id677;
			
			public static int Id678;
			
			public static int Id679;
			
			public static int Id680;
			
			public static int Id681;
			
			public static int Id682;
			
			public static int Id683;
			
			public static int Id684;
			
			public static int Id685;
			
			public static int Id686;
			
			public static int Id687;
			
			public static int Id688;
			
			public static int Id689;
			
			public static int Id690;
			
			public static int Id691;
			
			public static int Id692;
			
			public static int Id693;
			
			public static int Id694;
			
			public static int Id695;
			
			public static int Id696;
			
			public static int Id697;
			
			public static int Id698;
			
			public static int Id699;
			
			public static int Id700;
			
			public static int Id701;
			
			public static int Id702;
			
			public static int Id703;
			
			public static int Id704;
			
			public static int Id705;
			
			public static int Id706;
			
			public static int Id707;
			
			public static int Id708;
			
			public static int Id709;
			
			public static int Id710;
			
			public static int Id711;
			
			public static int Id712;
			
			public static int Id713;
			
			public static int Id714;
			
			public static int Id715;
			
			public static int Id716;
			
			public static int Id717;
			
			public static int Id718;
			
			public static int Id719;
			
			public static int Id720;
			
			public static int Id721;
			
			public static int Id722;
			
			public static int Id723;
			
			public static int Id724;
			
			public static int Id725;
			
			public static int Id726;
			
			public static int Id727;
			
			public static int Id728;
			
			public static int Id729;
			
			public static int Id730;
			
			public static int Id731;
			
			public static int Id732;
			
			public static int Id733;
			
			public static int Id734;
			
			public static int Id735;
			
			public static int Id736;
			
			public static int Id737;
			
			public static int Id738;
			
			public static int Id739;
			
			public static int Id740;
			
			public static int Id741;
			
			public static int Id742;
			
			public static int Id743;
			
			public static int Id744;
			
			public static int Id745;
			
			public static int Id746;
			
			public static int Id747;
			
			public static int Id748;
			
			public static int Id749;
			
			public static int Id750;
			
			public static int Id751;
			
			public static int Id752;
			
			public static int Id753;
			
			public static int Id754;
			
			public static int Id755;
			
			public static int Id756;
			
			public static int Id757;
			
			public static int Id758;
			
			public static int Id759;
			
			public static int Id760;
			
			public static int Id761;
			
			public static int Id762;
			
			public static int Id763;
		}
	}
}
#pragma warning restore 1591
