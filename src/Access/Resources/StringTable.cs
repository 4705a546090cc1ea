/*
 * Returns text entries 727 through 944, with one static accessor per entry. Each accessor returns
 * the entry at its index in Cache when that entry is not null; otherwise it calls Decode with the
 * same index, a start offset and a length. The spans sit end to end: every entry starts where the
 * one before it ends, from 27060 for entry 727 to 31377 for entry 944. Some accessors add a last
 * fallback to string.Empty, so they never return null. The others pass Decode's result back
 * unchanged.
 */
namespace Resources
{
	internal partial class StringTable
	{
		/// <summary>
		/// Entry 727 is the first in this range. Its span of 18 starting at 27060 ends just before
		/// 27078, where entry 728 starts. Because the spans sit end to end, changing this length
		/// means moving the start of every later entry in this class by the same amount.
		/// </summary>
		public static string GetString727()
		{
			// The ?? operator calls Decode only when Cache[727] is null. Any non-null cached value
			// is returned as it is, including an empty string, and the offset and length are then
			// not used.
			return Cache[727] ?? Decode(727, 27060, 18);
		}

		public static string GetString728()
		{
			// Check of the layout: 27060 + 18 = 27078, the start offset here. Adding this entry's
			// length of 8 gives 27086, which is where entry 729 starts.
			return Cache[728] ?? Decode(728, 27078, 8);
		}

		public static string GetString729()
		{
			return Cache[729] ?? Decode(729, 27086, 18);
		}

		public static string GetString730()
		{
			return Cache[730] ?? Decode(730, 27104, 20);
		}

		public static string GetString731()
		{
			return Cache[731] ?? Decode(731, 27124, 16);
		}

		public static string GetString732()
		{
			return Cache[732] ?? Decode(732, 27140, 17);
		}

		public static string GetString733()
		{
			return Cache[733] ?? Decode(733, 27157, 11);
		}

		public static string GetString734()
		{
			// A span of 70, nearly four times entry 727's 18. Adding it to 27168 gives 27238, the
			// start offset passed by GetString735.
			return Cache[734] ?? Decode(734, 27168, 70);
		}

		public static string GetString735()
		{
			return Cache[735] ?? Decode(735, 27238, 39);
		}

		public static string GetString736()
		{
			return Cache[736] ?? Decode(736, 27277, 29);
		}

		public static string GetString737()
		{
			// This accessor has a third operand. If Cache[737] is null and Decode also gives null,
			// the caller gets string.Empty, so callers can use the result without a null check.
			// Its span of 83 starting at 27306 is the longest in this class.
			return Cache[737] ?? Decode(737, 27306, 83) ?? string.Empty;
		}

		public static string GetString738()
		{
			// Has the same string.Empty fallback as entry 737. The start offset 27389 equals 27306
			// + 83, the end of the previous span.
			return Cache[738] ?? Decode(738, 27389, 52) ?? string.Empty;
		}

		public static string GetString739()
		{
			return Cache[739] ?? Decode(739, 27441, 25);
		}

		public static string GetString740()
		{
			return Cache[740] ?? Decode(740, 27466, 14);
		}

		public static string GetString741()
		{
			return Cache[741] ?? Decode(741, 27480, 24);
		}

		public static string GetString742()
		{
			return Cache[742] ?? Decode(742, 27504, 18);
		}

		public static string GetString743()
		{
			return Cache[743] ?? Decode(743, 27522, 10);
		}

		public static string GetString744()
		{
			return Cache[744] ?? Decode(744, 27532, 24);
		}

		public static string GetString745()
		{
			return Cache[745] ?? Decode(745, 27556, 16);
		}

		public static string GetString746()
		{
			return Cache[746] ?? Decode(746, 27572, 13);
		}

		public static string GetString747()
		{
			return Cache[747] ?? Decode(747, 27585, 11);
		}

		public static string GetString748()
		{
			return Cache[748] ?? Decode(748, 27596, 16);
		}

		public static string GetString749()
		{
			return Cache[749] ?? Decode(749, 27612, 10);
		}

		public static string GetString750()
		{
			return Cache[750] ?? Decode(750, 27622, 19);
		}

		public static string GetString751()
		{
			return Cache[751] ?? Decode(751, 27641, 15);
		}

		public static string GetString752()
		{
			return Cache[752] ?? Decode(752, 27656, 18);
		}

		public static string GetString753()
		{
			return Cache[753] ?? Decode(753, 27674, 19);
		}

		public static string GetString754()
		{
			return Cache[754] ?? Decode(754, 27693, 24);
		}

		public static string GetString755()
		{
			return Cache[755] ?? Decode(755, 27717, 23);
		}

		public static string GetString756()
		{
			return Cache[756] ?? Decode(756, 27740, 15);
		}

		public static string GetString757()
		{
			return Cache[757] ?? Decode(757, 27755, 17);
		}

		public static string GetString758()
		{
			return Cache[758] ?? Decode(758, 27772, 19);
		}

		public static string GetString759()
		{
			return Cache[759] ?? Decode(759, 27791, 15);
		}

		public static string GetString760()
		{
			// The second-longest span, 78 starting at 27806. It ends just before 27884, where
			// entry 761 starts.
			return Cache[760] ?? Decode(760, 27806, 78);
		}

		public static string GetString761()
		{
			return Cache[761] ?? Decode(761, 27884, 25);
		}

		public static string GetString762()
		{
			return Cache[762] ?? Decode(762, 27909, 18);
		}

		public static string GetString763()
		{
			return Cache[763] ?? Decode(763, 27927, 25);
		}

		public static string GetString764()
		{
			return Cache[764] ?? Decode(764, 27952, 22);
		}

		public static string GetString765()
		{
			return Cache[765] ?? Decode(765, 27974, 20);
		}

		public static string GetString766()
		{
			return Cache[766] ?? Decode(766, 27994, 34);
		}

		public static string GetString767()
		{
			// A short span of 4 covering 28028 to 28031. Entry 768 therefore starts at 28032.
			return Cache[767] ?? Decode(767, 28028, 4);
		}

		public static string GetString768()
		{
			return Cache[768] ?? Decode(768, 28032, 9);
		}

		public static string GetString769()
		{
			return Cache[769] ?? Decode(769, 28041, 13);
		}

		public static string GetString770()
		{
			return Cache[770] ?? Decode(770, 28054, 7);
		}

		public static string GetString771()
		{
			return Cache[771] ?? Decode(771, 28061, 9);
		}

		public static string GetString772()
		{
			// Entries 772 and 773 both have spans of 4, so their starts are exactly 4 apart: 28070
			// and 28074. Entry 774 then starts at 28078.
			return Cache[772] ?? Decode(772, 28070, 4);
		}

		public static string GetString773()
		{
			return Cache[773] ?? Decode(773, 28074, 4);
		}

		public static string GetString774()
		{
			return Cache[774] ?? Decode(774, 28078, 23);
		}

		public static string GetString775()
		{
			return Cache[775] ?? Decode(775, 28101, 24);
		}

		public static string GetString776()
		{
			return Cache[776] ?? Decode(776, 28125, 22);
		}

		public static string GetString777()
		{
			return Cache[777] ?? Decode(777, 28147, 30);
		}

		public static string GetString778()
		{
			return Cache[778] ?? Decode(778, 28177, 26);
		}

		public static string GetString779()
		{
			// Has the string.Empty fallback, unlike entries 778 and 780 on either side. A null
			// from Decode becomes an empty string here but reaches the caller from those two
			// accessors.
			return Cache[779] ?? Decode(779, 28203, 16) ?? string.Empty;
		}

		public static string GetString780()
		{
			return Cache[780] ?? Decode(780, 28219, 10);
		}

		public static string GetString781()
		{
			return Cache[781] ?? Decode(781, 28229, 12);
		}

		public static string GetString782()
		{
			// Entries 782 through 798 form a run with the string.Empty fallback. The only
			// exceptions in that run are 785 and 790, which return Decode's result unchanged.
			return Cache[782] ?? Decode(782, 28241, 35) ?? string.Empty;
		}

		public static string GetString783()
		{
			return Cache[783] ?? Decode(783, 28276, 46) ?? string.Empty;
		}

		public static string GetString784()
		{
			return Cache[784] ?? Decode(784, 28322, 25) ?? string.Empty;
		}

		public static string GetString785()
		{
			// Has no fallback, unlike neighbours 784 and 786. Code that calls this accessor should
			// expect that a null from Decode is passed through.
			return Cache[785] ?? Decode(785, 28347, 16);
		}

		public static string GetString786()
		{
			return Cache[786] ?? Decode(786, 28363, 28) ?? string.Empty;
		}

		public static string GetString787()
		{
			return Cache[787] ?? Decode(787, 28391, 13) ?? string.Empty;
		}

		public static string GetString788()
		{
			return Cache[788] ?? Decode(788, 28404, 43) ?? string.Empty;
		}

		public static string GetString789()
		{
			return Cache[789] ?? Decode(789, 28447, 37) ?? string.Empty;
		}

		public static string GetString790()
		{
			// The second exception in the 782–798 run, with no string.Empty fallback. Its span of
			// 14 starts at 28484, which is 28447 + 37, the end of entry 789.
			return Cache[790] ?? Decode(790, 28484, 14);
		}

		public static string GetString791()
		{
			return Cache[791] ?? Decode(791, 28498, 17) ?? string.Empty;
		}

		public static string GetString792()
		{
			return Cache[792] ?? Decode(792, 28515, 15) ?? string.Empty;
		}

		public static string GetString793()
		{
			return Cache[793] ?? Decode(793, 28530, 13) ?? string.Empty;
		}

		public static string GetString794()
		{
			return Cache[794] ?? Decode(794, 28543, 34) ?? string.Empty;
		}

		public static string GetString795()
		{
			return Cache[795] ?? Decode(795, 28577, 14) ?? string.Empty;
		}

		public static string GetString796()
		{
			return Cache[796] ?? Decode(796, 28591, 12) ?? string.Empty;
		}

		public static string GetString797()
		{
			return Cache[797] ?? Decode(797, 28603, 13) ?? string.Empty;
		}

		public static string GetString798()
		{
			return Cache[798] ?? Decode(798, 28616, 11) ?? string.Empty;
		}

		public static string GetString799()
		{
			// Entries 799 and 800 return Decode's result unchanged. The fallback starts again with
			// entry 801, whose start of 28653 is 28647 + 6.
			return Cache[799] ?? Decode(799, 28627, 20);
		}

		public static string GetString800()
		{
			return Cache[800] ?? Decode(800, 28647, 6);
		}

		public static string GetString801()
		{
			// Has the fallback, with a span of 52 ending at 28704. This matches entry 802's start
			// offset of 28705.
			return Cache[801] ?? Decode(801, 28653, 52) ?? string.Empty;
		}

		public static string GetString802()
		{
			return Cache[802] ?? Decode(802, 28705, 15) ?? string.Empty;
		}

		public static string GetString803()
		{
			return Cache[803] ?? Decode(803, 28720, 12);
		}

		public static string GetString804()
		{
			return Cache[804] ?? Decode(804, 28732, 14);
		}

		public static string GetString805()
		{
			return Cache[805] ?? Decode(805, 28746, 12);
		}

		public static string GetString806()
		{
			return Cache[806] ?? Decode(806, 28758, 11);
		}

		public static string GetString807()
		{
			return Cache[807] ?? Decode(807, 28769, 15);
		}

		public static string GetString808()
		{
			return Cache[808] ?? Decode(808, 28784, 16);
		}

		public static string GetString809()
		{
			// A span of 43 starting at 28800. Together with entries 810 and 811 (35 and 32), it
			// covers 28800 to 28909 before entry 812 starts at 28910.
			return Cache[809] ?? Decode(809, 28800, 43);
		}

		public static string GetString810()
		{
			return Cache[810] ?? Decode(810, 28843, 35);
		}

		public static string GetString811()
		{
			return Cache[811] ?? Decode(811, 28878, 32);
		}

		public static string GetString812()
		{
			return Cache[812] ?? Decode(812, 28910, 25);
		}

		public static string GetString813()
		{
			return Cache[813] ?? Decode(813, 28935, 27);
		}

		public static string GetString814()
		{
			return Cache[814] ?? Decode(814, 28962, 9);
		}

		public static string GetString815()
		{
			return Cache[815] ?? Decode(815, 28971, 27);
		}

		public static string GetString816()
		{
			return Cache[816] ?? Decode(816, 28998, 14);
		}

		public static string GetString817()
		{
			return Cache[817] ?? Decode(817, 29012, 13);
		}

		public static string GetString818()
		{
			return Cache[818] ?? Decode(818, 29025, 14);
		}

		public static string GetString819()
		{
			return Cache[819] ?? Decode(819, 29039, 22);
		}

		public static string GetString820()
		{
			return Cache[820] ?? Decode(820, 29061, 14);
		}

		public static string GetString821()
		{
			return Cache[821] ?? Decode(821, 29075, 12);
		}

		public static string GetString822()
		{
			return Cache[822] ?? Decode(822, 29087, 16);
		}

		public static string GetString823()
		{
			return Cache[823] ?? Decode(823, 29103, 16);
		}

		public static string GetString824()
		{
			return Cache[824] ?? Decode(824, 29119, 22);
		}

		public static string GetString825()
		{
			return Cache[825] ?? Decode(825, 29141, 27);
		}

		public static string GetString826()
		{
			return Cache[826] ?? Decode(826, 29168, 17);
		}

		public static string GetString827()
		{
			return Cache[827] ?? Decode(827, 29185, 44);
		}

		public static string GetString828()
		{
			return Cache[828] ?? Decode(828, 29229, 50);
		}

		public static string GetString829()
		{
			return Cache[829] ?? Decode(829, 29279, 39);
		}

		public static string GetString830()
		{
			// Has the string.Empty fallback and the largest span among the 830s, 64 starting at
			// 29318. Entry 831 (49, with the same fallback) starts right after it at 29382.
			return Cache[830] ?? Decode(830, 29318, 64) ?? string.Empty;
		}

		public static string GetString831()
		{
			return Cache[831] ?? Decode(831, 29382, 49) ?? string.Empty;
		}

		public static string GetString832()
		{
			return Cache[832] ?? Decode(832, 29431, 26);
		}

		public static string GetString833()
		{
			return Cache[833] ?? Decode(833, 29457, 6);
		}

		public static string GetString834()
		{
			// A span of 3 starting at 29463. Entries 833 to 837 have spans of 6, 3, 4, 5 and 7,
			// which add up to 25 and take the offsets from 29457 to 29482.
			return Cache[834] ?? Decode(834, 29463, 3);
		}

		public static string GetString835()
		{
			return Cache[835] ?? Decode(835, 29466, 4);
		}

		public static string GetString836()
		{
			return Cache[836] ?? Decode(836, 29470, 5);
		}

		public static string GetString837()
		{
			return Cache[837] ?? Decode(837, 29475, 7);
		}

		public static string GetString838()
		{
			return Cache[838] ?? Decode(838, 29482, 16);
		}

		public static string GetString839()
		{
			return Cache[839] ?? Decode(839, 29498, 12);
		}

		public static string GetString840()
		{
			return Cache[840] ?? Decode(840, 29510, 15);
		}

		public static string GetString841()
		{
			return Cache[841] ?? Decode(841, 29525, 11);
		}

		public static string GetString842()
		{
			return Cache[842] ?? Decode(842, 29536, 10);
		}

		public static string GetString843()
		{
			return Cache[843] ?? Decode(843, 29546, 17);
		}

		public static string GetString844()
		{
			return Cache[844] ?? Decode(844, 29563, 22);
		}

		public static string GetString845()
		{
			return Cache[845] ?? Decode(845, 29585, 11);
		}

		public static string GetString846()
		{
			return Cache[846] ?? Decode(846, 29596, 16);
		}

		public static string GetString847()
		{
			return Cache[847] ?? Decode(847, 29612, 9);
		}

		public static string GetString848()
		{
			return Cache[848] ?? Decode(848, 29621, 8);
		}

		public static string GetString849()
		{
			return Cache[849] ?? Decode(849, 29629, 13);
		}

		public static string GetString850()
		{
			return Cache[850] ?? Decode(850, 29642, 12);
		}

		public static string GetString851()
		{
			return Cache[851] ?? Decode(851, 29654, 23);
		}

		public static string GetString852()
		{
			// Entries 852, 853 and 854 have the string.Empty fallback, with spans of 17, 17 and 18
			// that cover 29677 to 29728. Entry 855 goes back to passing Decode's result through
			// and starts at 29729.
			return Cache[852] ?? Decode(852, 29677, 17) ?? string.Empty;
		}

		public static string GetString853()
		{
			return Cache[853] ?? Decode(853, 29694, 17) ?? string.Empty;
		}

		public static string GetString854()
		{
			return Cache[854] ?? Decode(854, 29711, 18) ?? string.Empty;
		}

		public static string GetString855()
		{
			return Cache[855] ?? Decode(855, 29729, 24);
		}

		public static string GetString856()
		{
			return Cache[856] ?? Decode(856, 29753, 27);
		}

		public static string GetString857()
		{
			return Cache[857] ?? Decode(857, 29780, 8);
		}

		public static string GetString858()
		{
			return Cache[858] ?? Decode(858, 29788, 40);
		}

		public static string GetString859()
		{
			return Cache[859] ?? Decode(859, 29828, 20);
		}

		public static string GetString860()
		{
			return Cache[860] ?? Decode(860, 29848, 16);
		}

		public static string GetString861()
		{
			return Cache[861] ?? Decode(861, 29864, 9);
		}

		public static string GetString862()
		{
			return Cache[862] ?? Decode(862, 29873, 23);
		}

		public static string GetString863()
		{
			return Cache[863] ?? Decode(863, 29896, 32);
		}

		public static string GetString864()
		{
			return Cache[864] ?? Decode(864, 29928, 16);
		}

		public static string GetString865()
		{
			return Cache[865] ?? Decode(865, 29944, 11);
		}

		public static string GetString866()
		{
			return Cache[866] ?? Decode(866, 29955, 23);
		}

		public static string GetString867()
		{
			return Cache[867] ?? Decode(867, 29978, 20);
		}

		public static string GetString868()
		{
			return Cache[868] ?? Decode(868, 29998, 10);
		}

		public static string GetString869()
		{
			return Cache[869] ?? Decode(869, 30008, 24);
		}

		public static string GetString870()
		{
			return Cache[870] ?? Decode(870, 30032, 18);
		}

		public static string GetString871()
		{
			// Another span of 4, from 30050 to 30053. Entry 872 starts at 30054.
			return Cache[871] ?? Decode(871, 30050, 4);
		}

		public static string GetString872()
		{
			return Cache[872] ?? Decode(872, 30054, 21);
		}

		public static string GetString873()
		{
			return Cache[873] ?? Decode(873, 30075, 23);
		}

		public static string GetString874()
		{
			return Cache[874] ?? Decode(874, 30098, 42);
		}

		public static string GetString875()
		{
			// A span of 52 starting at 30140. With entry 874's 42 before it, the two cover 30098
			// to 30191.
			return Cache[875] ?? Decode(875, 30140, 52);
		}

		public static string GetString876()
		{
			return Cache[876] ?? Decode(876, 30192, 34);
		}

		public static string GetString877()
		{
			return Cache[877] ?? Decode(877, 30226, 39);
		}

		public static string GetString878()
		{
			// A span of only 3 starting at 30265. Entry 879 (38) starts right after it at 30268.
			return Cache[878] ?? Decode(878, 30265, 3);
		}

		public static string GetString879()
		{
			return Cache[879] ?? Decode(879, 30268, 38);
		}

		public static string GetString880()
		{
			return Cache[880] ?? Decode(880, 30306, 12);
		}

		public static string GetString881()
		{
			return Cache[881] ?? Decode(881, 30318, 11);
		}

		public static string GetString882()
		{
			return Cache[882] ?? Decode(882, 30329, 40);
		}

		public static string GetString883()
		{
			return Cache[883] ?? Decode(883, 30369, 23);
		}

		public static string GetString884()
		{
			return Cache[884] ?? Decode(884, 30392, 24);
		}

		public static string GetString885()
		{
			// Entries 878, 885, 907 and 942 all have spans of 3. This one covers 30416 to 30418.
			return Cache[885] ?? Decode(885, 30416, 3);
		}

		public static string GetString886()
		{
			return Cache[886] ?? Decode(886, 30419, 18);
		}

		public static string GetString887()
		{
			return Cache[887] ?? Decode(887, 30437, 22);
		}

		public static string GetString888()
		{
			return Cache[888] ?? Decode(888, 30459, 13);
		}

		public static string GetString889()
		{
			return Cache[889] ?? Decode(889, 30472, 12);
		}

		public static string GetString890()
		{
			return Cache[890] ?? Decode(890, 30484, 8);
		}

		public static string GetString891()
		{
			return Cache[891] ?? Decode(891, 30492, 12);
		}

		public static string GetString892()
		{
			return Cache[892] ?? Decode(892, 30504, 10);
		}

		public static string GetString893()
		{
			return Cache[893] ?? Decode(893, 30514, 17);
		}

		public static string GetString894()
		{
			return Cache[894] ?? Decode(894, 30531, 12);
		}

		public static string GetString895()
		{
			return Cache[895] ?? Decode(895, 30543, 12);
		}

		public static string GetString896()
		{
			return Cache[896] ?? Decode(896, 30555, 30);
		}

		public static string GetString897()
		{
			return Cache[897] ?? Decode(897, 30585, 36);
		}

		public static string GetString898()
		{
			return Cache[898] ?? Decode(898, 30621, 34);
		}

		public static string GetString899()
		{
			return Cache[899] ?? Decode(899, 30655, 11);
		}

		public static string GetString900()
		{
			// A span of 34 starting at 30666. That is 30655 + 11, the end of entry 899, and entry
			// 901 follows at 30700.
			return Cache[900] ?? Decode(900, 30666, 34);
		}

		public static string GetString901()
		{
			return Cache[901] ?? Decode(901, 30700, 18);
		}

		public static string GetString902()
		{
			return Cache[902] ?? Decode(902, 30718, 16);
		}

		public static string GetString903()
		{
			return Cache[903] ?? Decode(903, 30734, 14);
		}

		public static string GetString904()
		{
			return Cache[904] ?? Decode(904, 30748, 9);
		}

		public static string GetString905()
		{
			return Cache[905] ?? Decode(905, 30757, 15);
		}

		public static string GetString906()
		{
			return Cache[906] ?? Decode(906, 30772, 13);
		}

		public static string GetString907()
		{
			// A span of 3 starting at 30785. It is followed by 5, 11, 5 and 4 for entries 908 to
			// 911, ending at 30812.
			return Cache[907] ?? Decode(907, 30785, 3);
		}

		public static string GetString908()
		{
			return Cache[908] ?? Decode(908, 30788, 5);
		}

		public static string GetString909()
		{
			return Cache[909] ?? Decode(909, 30793, 11);
		}

		public static string GetString910()
		{
			return Cache[910] ?? Decode(910, 30804, 5);
		}

		public static string GetString911()
		{
			return Cache[911] ?? Decode(911, 30809, 4);
		}

		public static string GetString912()
		{
			return Cache[912] ?? Decode(912, 30813, 11);
		}

		public static string GetString913()
		{
			return Cache[913] ?? Decode(913, 30824, 20);
		}

		public static string GetString914()
		{
			return Cache[914] ?? Decode(914, 30844, 11);
		}

		public static string GetString915()
		{
			return Cache[915] ?? Decode(915, 30855, 19);
		}

		public static string GetString916()
		{
			return Cache[916] ?? Decode(916, 30874, 8);
		}

		public static string GetString917()
		{
			return Cache[917] ?? Decode(917, 30882, 9);
		}

		public static string GetString918()
		{
			return Cache[918] ?? Decode(918, 30891, 20);
		}

		public static string GetString919()
		{
			return Cache[919] ?? Decode(919, 30911, 8);
		}

		public static string GetString920()
		{
			return Cache[920] ?? Decode(920, 30919, 7);
		}

		public static string GetString921()
		{
			// The string.Empty fallback starts again for entries 921, 922 and 923, with spans of
			// 53, 10 and 20 covering 30926 to 31008.
			return Cache[921] ?? Decode(921, 30926, 53) ?? string.Empty;
		}

		public static string GetString922()
		{
			return Cache[922] ?? Decode(922, 30979, 10) ?? string.Empty;
		}

		public static string GetString923()
		{
			return Cache[923] ?? Decode(923, 30989, 20) ?? string.Empty;
		}

		public static string GetString924()
		{
			return Cache[924] ?? Decode(924, 31009, 8);
		}

		public static string GetString925()
		{
			return Cache[925] ?? Decode(925, 31017, 16);
		}

		public static string GetString926()
		{
			return Cache[926] ?? Decode(926, 31033, 22);
		}

		public static string GetString927()
		{
			return Cache[927] ?? Decode(927, 31055, 16);
		}

		public static string GetString928()
		{
			// The smallest span in this class, 2 starting at 31071. Entry 929 starts at 31073.
			return Cache[928] ?? Decode(928, 31071, 2);
		}

		public static string GetString929()
		{
			return Cache[929] ?? Decode(929, 31073, 20);
		}

		public static string GetString930()
		{
			return Cache[930] ?? Decode(930, 31093, 17);
		}

		public static string GetString931()
		{
			return Cache[931] ?? Decode(931, 31110, 19);
		}

		public static string GetString932()
		{
			// Entries 932 to 934 have the string.Empty fallback, with spans of 17, 37 and 14
			// covering 31129 to 31196. Entries 935 and 936 follow without the fallback.
			return Cache[932] ?? Decode(932, 31129, 17) ?? string.Empty;
		}

		public static string GetString933()
		{
			return Cache[933] ?? Decode(933, 31146, 37) ?? string.Empty;
		}

		public static string GetString934()
		{
			return Cache[934] ?? Decode(934, 31183, 14) ?? string.Empty;
		}

		public static string GetString935()
		{
			return Cache[935] ?? Decode(935, 31197, 39);
		}

		public static string GetString936()
		{
			return Cache[936] ?? Decode(936, 31236, 45);
		}

		public static string GetString937()
		{
			// Entries 937 to 940 are the last run with the string.Empty fallback. Their spans of
			// 18, 16, 15 and 14 add up to 63, taking the offsets from 31281 to 31344, where entry
			// 941 starts.
			return Cache[937] ?? Decode(937, 31281, 18) ?? string.Empty;
		}

		public static string GetString938()
		{
			return Cache[938] ?? Decode(938, 31299, 16) ?? string.Empty;
		}

		public static string GetString939()
		{
			return Cache[939] ?? Decode(939, 31315, 15) ?? string.Empty;
		}

		public static string GetString940()
		{
			return Cache[940] ?? Decode(940, 31330, 14) ?? string.Empty;
		}

		public static string GetString941()
		{
			return Cache[941] ?? Decode(941, 31344, 18);
		}

		public static string GetString942()
		{
			// A span of 3 starting at 31362. Entry 943 starts at 31365.
			return Cache[942] ?? Decode(942, 31362, 3);
		}

		public static string GetString943()
		{
			return Cache[943] ?? Decode(943, 31365, 12);
		}

		public static string GetString944()
		{
			// The last accessor here, with a span of 5 starting at 31377 and ending at 31381.
			// Entries 727 to 944 together cover 31382 − 27060 = 4322 positions across 218
			// accessors.
			return Cache[944] ?? Decode(944, 31377, 5);
		}
	}
}
