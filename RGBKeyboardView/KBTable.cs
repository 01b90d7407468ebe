/*
 * Holds three fixed lookup tables, one per keyboard layout, that pair the name of a key picture
 * with a lighting position number carried in an RGB_S value. Each entry is a KB built from a
 * picture name, a false flag and an RGB_S whose first argument is the position and whose other
 * three arguments are zero. Entries are grouped by picture row r0 to r5. Position numbers rise in
 * steps of one within a row, with some numbers skipped. Nothing here reads or changes the tables;
 * other code picks the list that fits the keyboard and matches the entries to its pictures.
 */
using System.Collections.Generic;
using LightingModel;

namespace RGBKeyboardView
{
    /// <summary>
    /// The class is static, so its lists are built by the type initializer before any of them is
    /// first used, once per process. Every field is internal, static and not readonly, so all
    /// callers share the same list objects. Code can reassign a field or add, remove and reorder
    /// entries, and every later reader sees that change. Any change to a KB entry held in a list
    /// shows for every user of that table too. No lock guards the lists, so updates from different
    /// threads are not coordinated here.
    /// </summary>
    internal static class KBTable
    {
        /// <summary>
        /// m_list_kb101 holds 104 entries. Row 0 has 19, rows 1 and 2 have 18 each, row 3 has 17,
        /// row 4 has 19 and row 5 has 13. Each row's first position is 21 above the previous row's
        /// first: 0, 21, 42, 63, 84 and 105. Within a row some numbers are not used, such as 34,
        /// 43, 64 and 106. A picture name is not a unique key. For example, img_kb101_r4c0 appears
        /// three times, with positions 84, 85 and 86. Because the name column repeats, search by
        /// position, not by name, to find a single entry.
        /// </summary>
        internal static List<KB> m_list_kb101 = new List<KB>()
        {
            new KB("img_kb101_r0c0", false, new RGB_S(0, 0, 0, 0)),
            new KB("img_kb101_r0c1", false, new RGB_S(1, 0, 0, 0)),
            new KB("img_kb101_r0c2", false, new RGB_S(2, 0, 0, 0)),
            new KB("img_kb101_r0c3", false, new RGB_S(3, 0, 0, 0)),
            new KB("img_kb101_r0c4", false, new RGB_S(4, 0, 0, 0)),
            new KB("img_kb101_r0c5", false, new RGB_S(5, 0, 0, 0)),
            new KB("img_kb101_r0c6", false, new RGB_S(6, 0, 0, 0)),
            new KB("img_kb101_r0c7", false, new RGB_S(7, 0, 0, 0)),
            new KB("img_kb101_r0c8", false, new RGB_S(8, 0, 0, 0)),
            new KB("img_kb101_r0c9", false, new RGB_S(9, 0, 0, 0)),
            new KB("img_kb101_r0c10", false, new RGB_S(10, 0, 0, 0)),
            new KB("img_kb101_r0c11", false, new RGB_S(11, 0, 0, 0)),
            new KB("img_kb101_r0c12", false, new RGB_S(12, 0, 0, 0)),
            new KB("img_kb101_r0c13", false, new RGB_S(13, 0, 0, 0)),
            new KB("img_kb101_r0c14", false, new RGB_S(14, 0, 0, 0)),
            new KB("img_kb101_r0c15", false, new RGB_S(15, 0, 0, 0)),
            new KB("img_kb101_r0c16", false, new RGB_S(16, 0, 0, 0)),
            new KB("img_kb101_r0c17", false, new RGB_S(17, 0, 0, 0)),
            new KB("img_kb101_r0c18", false, new RGB_S(18, 0, 0, 0)),

            new KB("img_kb101_r1c0", false, new RGB_S(21, 0, 0, 0)),
            new KB("img_kb101_r1c1", false, new RGB_S(22, 0, 0, 0)),
            new KB("img_kb101_r1c2", false, new RGB_S(23, 0, 0, 0)),
            new KB("img_kb101_r1c3", false, new RGB_S(24, 0, 0, 0)),
            new KB("img_kb101_r1c4", false, new RGB_S(25, 0, 0, 0)),
            new KB("img_kb101_r1c5", false, new RGB_S(26, 0, 0, 0)),
            new KB("img_kb101_r1c6", false, new RGB_S(27, 0, 0, 0)),
            new KB("img_kb101_r1c7", false, new RGB_S(28, 0, 0, 0)),
            new KB("img_kb101_r1c8", false, new RGB_S(29, 0, 0, 0)),
            new KB("img_kb101_r1c9", false, new RGB_S(30, 0, 0, 0)),
            new KB("img_kb101_r1c10", false, new RGB_S(31, 0, 0, 0)),
            new KB("img_kb101_r1c11", false, new RGB_S(32, 0, 0, 0)),
            new KB("img_kb101_r1c12", false, new RGB_S(33, 0, 0, 0)),
            new KB("img_kb101_r1c13", false, new RGB_S(35, 0, 0, 0)),
            new KB("img_kb101_r1c14", false, new RGB_S(36, 0, 0, 0)),
            new KB("img_kb101_r1c15", false, new RGB_S(37, 0, 0, 0)),
            new KB("img_kb101_r1c16", false, new RGB_S(38, 0, 0, 0)),
            new KB("img_kb101_r1c17", false, new RGB_S(39, 0, 0, 0)),

            new KB("img_kb101_r2c0", false, new RGB_S(42, 0, 0, 0)),
            new KB("img_kb101_r2c1", false, new RGB_S(44, 0, 0, 0)),
            new KB("img_kb101_r2c2", false, new RGB_S(45, 0, 0, 0)),
            new KB("img_kb101_r2c3", false, new RGB_S(46, 0, 0, 0)),
            new KB("img_kb101_r2c4", false, new RGB_S(47, 0, 0, 0)),
            new KB("img_kb101_r2c5", false, new RGB_S(48, 0, 0, 0)),
            new KB("img_kb101_r2c6", false, new RGB_S(49, 0, 0, 0)),
            new KB("img_kb101_r2c7", false, new RGB_S(50, 0, 0, 0)),
            new KB("img_kb101_r2c8", false, new RGB_S(51, 0, 0, 0)),
            new KB("img_kb101_r2c9", false, new RGB_S(52, 0, 0, 0)),
            new KB("img_kb101_r2c10", false, new RGB_S(53, 0, 0, 0)),
            new KB("img_kb101_r2c11", false, new RGB_S(54, 0, 0, 0)),
            new KB("img_kb101_r2c12", false, new RGB_S(55, 0, 0, 0)),
            new KB("img_kb101_r2c13", false, new RGB_S(56, 0, 0, 0)),
            new KB("img_kb101_r2c14", false, new RGB_S(57, 0, 0, 0)),
            new KB("img_kb101_r2c15", false, new RGB_S(58, 0, 0, 0)),
            new KB("img_kb101_r2c16", false, new RGB_S(59, 0, 0, 0)),
            new KB("img_kb101_r2c17", false, new RGB_S(60, 0, 0, 0)),

            new KB("img_kb101_r3c0", false, new RGB_S(63, 0, 0, 0)),
            new KB("img_kb101_r3c1", false, new RGB_S(65, 0, 0, 0)),
            new KB("img_kb101_r3c2", false, new RGB_S(66, 0, 0, 0)),
            new KB("img_kb101_r3c3", false, new RGB_S(67, 0, 0, 0)),
            new KB("img_kb101_r3c4", false, new RGB_S(68, 0, 0, 0)),
            new KB("img_kb101_r3c5", false, new RGB_S(69, 0, 0, 0)),
            new KB("img_kb101_r3c6", false, new RGB_S(70, 0, 0, 0)),
            new KB("img_kb101_r3c7", false, new RGB_S(71, 0, 0, 0)),
            new KB("img_kb101_r3c8", false, new RGB_S(72, 0, 0, 0)),
            new KB("img_kb101_r3c9", false, new RGB_S(73, 0, 0, 0)),
            new KB("img_kb101_r3c10", false, new RGB_S(74, 0, 0, 0)),
            new KB("img_kb101_r3c11", false, new RGB_S(75, 0, 0, 0)),
            new KB("img_kb101_r3c12", false, new RGB_S(76, 0, 0, 0)),
            new KB("img_kb101_r3c12", false, new RGB_S(77, 0, 0, 0)),
            new KB("img_kb101_r3c13", false, new RGB_S(78, 0, 0, 0)),
            new KB("img_kb101_r3c14", false, new RGB_S(79, 0, 0, 0)),
            new KB("img_kb101_r3c15", false, new RGB_S(80, 0, 0, 0)),

            new KB("img_kb101_r4c0", false, new RGB_S(84, 0, 0, 0)),
            new KB("img_kb101_r4c0", false, new RGB_S(85, 0, 0, 0)),
            new KB("img_kb101_r4c0", false, new RGB_S(86, 0, 0, 0)),
            new KB("img_kb101_r4c1", false, new RGB_S(87, 0, 0, 0)),
            new KB("img_kb101_r4c2", false, new RGB_S(88, 0, 0, 0)),
            new KB("img_kb101_r4c3", false, new RGB_S(89, 0, 0, 0)),
            new KB("img_kb101_r4c4", false, new RGB_S(90, 0, 0, 0)),
            new KB("img_kb101_r4c5", false, new RGB_S(91, 0, 0, 0)),
            new KB("img_kb101_r4c6", false, new RGB_S(92, 0, 0, 0)),
            new KB("img_kb101_r4c7", false, new RGB_S(93, 0, 0, 0)),
            new KB("img_kb101_r4c8", false, new RGB_S(94, 0, 0, 0)),
            new KB("img_kb101_r4c9", false, new RGB_S(95, 0, 0, 0)),
            new KB("img_kb101_r4c10", false, new RGB_S(96, 0, 0, 0)),
            new KB("img_kb101_r4c11", false, new RGB_S(97, 0, 0, 0)),
            new KB("img_kb101_r4c12", false, new RGB_S(98, 0, 0, 0)),
            new KB("img_kb101_r4c13", false, new RGB_S(99, 0, 0, 0)),
            new KB("img_kb101_r4c14", false, new RGB_S(100, 0, 0, 0)),
            new KB("img_kb101_r4c15", false, new RGB_S(101, 0, 0, 0)),
            new KB("img_kb101_r4c16", false, new RGB_S(102, 0, 0, 0)),

            new KB("img_kb101_r5c0", false, new RGB_S(105, 0, 0, 0)),
            new KB("img_kb101_r5c1", false, new RGB_S(107, 0, 0, 0)),
            new KB("img_kb101_r5c2", false, new RGB_S(108, 0, 0, 0)),
            new KB("img_kb101_r5c3", false, new RGB_S(109, 0, 0, 0)),
            new KB("img_kb101_r5c4", false, new RGB_S(112, 0, 0, 0)),
            new KB("img_kb101_r5c5", false, new RGB_S(115, 0, 0, 0)),
            new KB("img_kb101_r5c6", false, new RGB_S(116, 0, 0, 0)),
            new KB("img_kb101_r5c7", false, new RGB_S(117, 0, 0, 0)),
            new KB("img_kb101_r5c8", false, new RGB_S(118, 0, 0, 0)),
            new KB("img_kb101_r5c9", false, new RGB_S(119, 0, 0, 0)),
            new KB("img_kb101_r5c10", false, new RGB_S(120, 0, 0, 0)),
            new KB("img_kb101_r5c11", false, new RGB_S(121, 0, 0, 0)),
            new KB("img_kb101_r5c12", false, new RGB_S(122, 0, 0, 0)),
        };

        /// <summary>
        /// m_list_kb102 uses img_kb102 picture names and also holds 104 entries, with the same row
        /// starts as m_list_kb101 (0, 21, 42, 63, 84, 105). Rows 0 to 3 and row 5 use the same
        /// position numbers as m_list_kb101. Row 4 differs. img_kb102_r4c0 appears only twice, with
        /// 84 and 85, so r4c1 gets 86 here against 87 in m_list_kb101. The row then runs to r4c17
        /// at 102. As a result, the same row and column name can map to different positions in the
        /// two layouts. Take care when copying entries between these tables.
        /// </summary>
        internal static List<KB> m_list_kb102 = new List<KB>()
        {
            new KB("img_kb102_r0c0", false, new RGB_S(0, 0, 0, 0)),
            new KB("img_kb102_r0c1", false, new RGB_S(1, 0, 0, 0)),
            new KB("img_kb102_r0c2", false, new RGB_S(2, 0, 0, 0)),
            new KB("img_kb102_r0c3", false, new RGB_S(3, 0, 0, 0)),
            new KB("img_kb102_r0c4", false, new RGB_S(4, 0, 0, 0)),
            new KB("img_kb102_r0c5", false, new RGB_S(5, 0, 0, 0)),
            new KB("img_kb102_r0c6", false, new RGB_S(6, 0, 0, 0)),
            new KB("img_kb102_r0c7", false, new RGB_S(7, 0, 0, 0)),
            new KB("img_kb102_r0c8", false, new RGB_S(8, 0, 0, 0)),
            new KB("img_kb102_r0c9", false, new RGB_S(9, 0, 0, 0)),
            new KB("img_kb102_r0c10", false, new RGB_S(10, 0, 0, 0)),
            new KB("img_kb102_r0c11", false, new RGB_S(11, 0, 0, 0)),
            new KB("img_kb102_r0c12", false, new RGB_S(12, 0, 0, 0)),
            new KB("img_kb102_r0c13", false, new RGB_S(13, 0, 0, 0)),
            new KB("img_kb102_r0c14", false, new RGB_S(14, 0, 0, 0)),
            new KB("img_kb102_r0c15", false, new RGB_S(15, 0, 0, 0)),
            new KB("img_kb102_r0c16", false, new RGB_S(16, 0, 0, 0)),
            new KB("img_kb102_r0c17", false, new RGB_S(17, 0, 0, 0)),
            new KB("img_kb102_r0c18", false, new RGB_S(18, 0, 0, 0)),

            new KB("img_kb102_r1c0", false, new RGB_S(21, 0, 0, 0)),
            new KB("img_kb102_r1c1", false, new RGB_S(22, 0, 0, 0)),
            new KB("img_kb102_r1c2", false, new RGB_S(23, 0, 0, 0)),
            new KB("img_kb102_r1c3", false, new RGB_S(24, 0, 0, 0)),
            new KB("img_kb102_r1c4", false, new RGB_S(25, 0, 0, 0)),
            new KB("img_kb102_r1c5", false, new RGB_S(26, 0, 0, 0)),
            new KB("img_kb102_r1c6", false, new RGB_S(27, 0, 0, 0)),
            new KB("img_kb102_r1c7", false, new RGB_S(28, 0, 0, 0)),
            new KB("img_kb102_r1c8", false, new RGB_S(29, 0, 0, 0)),
            new KB("img_kb102_r1c9", false, new RGB_S(30, 0, 0, 0)),
            new KB("img_kb102_r1c10", false, new RGB_S(31, 0, 0, 0)),
            new KB("img_kb102_r1c11", false, new RGB_S(32, 0, 0, 0)),
            new KB("img_kb102_r1c12", false, new RGB_S(33, 0, 0, 0)),
            new KB("img_kb102_r1c13", false, new RGB_S(35, 0, 0, 0)),
            new KB("img_kb102_r1c14", false, new RGB_S(36, 0, 0, 0)),
            new KB("img_kb102_r1c15", false, new RGB_S(37, 0, 0, 0)),
            new KB("img_kb102_r1c16", false, new RGB_S(38, 0, 0, 0)),
            new KB("img_kb102_r1c17", false, new RGB_S(39, 0, 0, 0)),

            new KB("img_kb102_r2c0", false, new RGB_S(42, 0, 0, 0)),
            new KB("img_kb102_r2c1", false, new RGB_S(44, 0, 0, 0)),
            new KB("img_kb102_r2c2", false, new RGB_S(45, 0, 0, 0)),
            new KB("img_kb102_r2c3", false, new RGB_S(46, 0, 0, 0)),
            new KB("img_kb102_r2c4", false, new RGB_S(47, 0, 0, 0)),
            new KB("img_kb102_r2c5", false, new RGB_S(48, 0, 0, 0)),
            new KB("img_kb102_r2c6", false, new RGB_S(49, 0, 0, 0)),
            new KB("img_kb102_r2c7", false, new RGB_S(50, 0, 0, 0)),
            new KB("img_kb102_r2c8", false, new RGB_S(51, 0, 0, 0)),
            new KB("img_kb102_r2c9", false, new RGB_S(52, 0, 0, 0)),
            new KB("img_kb102_r2c10", false, new RGB_S(53, 0, 0, 0)),
            new KB("img_kb102_r2c11", false, new RGB_S(54, 0, 0, 0)),
            new KB("img_kb102_r2c12", false, new RGB_S(55, 0, 0, 0)),
            new KB("img_kb102_r2c13", false, new RGB_S(56, 0, 0, 0)),
            new KB("img_kb102_r2c14", false, new RGB_S(57, 0, 0, 0)),
            new KB("img_kb102_r2c15", false, new RGB_S(58, 0, 0, 0)),
            new KB("img_kb102_r2c16", false, new RGB_S(59, 0, 0, 0)),
            new KB("img_kb102_r2c17", false, new RGB_S(60, 0, 0, 0)),

            new KB("img_kb102_r3c0", false, new RGB_S(63, 0, 0, 0)),
            new KB("img_kb102_r3c1", false, new RGB_S(65, 0, 0, 0)),
            new KB("img_kb102_r3c2", false, new RGB_S(66, 0, 0, 0)),
            new KB("img_kb102_r3c3", false, new RGB_S(67, 0, 0, 0)),
            new KB("img_kb102_r3c4", false, new RGB_S(68, 0, 0, 0)),
            new KB("img_kb102_r3c5", false, new RGB_S(69, 0, 0, 0)),
            new KB("img_kb102_r3c6", false, new RGB_S(70, 0, 0, 0)),
            new KB("img_kb102_r3c7", false, new RGB_S(71, 0, 0, 0)),
            new KB("img_kb102_r3c8", false, new RGB_S(72, 0, 0, 0)),
            new KB("img_kb102_r3c9", false, new RGB_S(73, 0, 0, 0)),
            new KB("img_kb102_r3c10", false, new RGB_S(74, 0, 0, 0)),
            new KB("img_kb102_r3c11", false, new RGB_S(75, 0, 0, 0)),
            new KB("img_kb102_r3c12", false, new RGB_S(76, 0, 0, 0)),
            new KB("img_kb102_r2c13", false, new RGB_S(77, 0, 0, 0)),
            new KB("img_kb102_r3c13", false, new RGB_S(78, 0, 0, 0)),
            new KB("img_kb102_r3c14", false, new RGB_S(79, 0, 0, 0)),
            new KB("img_kb102_r3c15", false, new RGB_S(80, 0, 0, 0)),

            new KB("img_kb102_r4c0", false, new RGB_S(84, 0, 0, 0)),
            new KB("img_kb102_r4c0", false, new RGB_S(85, 0, 0, 0)),
            new KB("img_kb102_r4c1", false, new RGB_S(86, 0, 0, 0)),
            new KB("img_kb102_r4c2", false, new RGB_S(87, 0, 0, 0)),
            new KB("img_kb102_r4c3", false, new RGB_S(88, 0, 0, 0)),
            new KB("img_kb102_r4c4", false, new RGB_S(89, 0, 0, 0)),
            new KB("img_kb102_r4c5", false, new RGB_S(90, 0, 0, 0)),
            new KB("img_kb102_r4c6", false, new RGB_S(91, 0, 0, 0)),
            new KB("img_kb102_r4c7", false, new RGB_S(92, 0, 0, 0)),
            new KB("img_kb102_r4c8", false, new RGB_S(93, 0, 0, 0)),
            new KB("img_kb102_r4c9", false, new RGB_S(94, 0, 0, 0)),
            new KB("img_kb102_r4c10", false, new RGB_S(95, 0, 0, 0)),
            new KB("img_kb102_r4c11", false, new RGB_S(96, 0, 0, 0)),
            new KB("img_kb102_r4c12", false, new RGB_S(97, 0, 0, 0)),
            new KB("img_kb102_r4c13", false, new RGB_S(98, 0, 0, 0)),
            new KB("img_kb102_r4c14", false, new RGB_S(99, 0, 0, 0)),
            new KB("img_kb102_r4c15", false, new RGB_S(100, 0, 0, 0)),
            new KB("img_kb102_r4c16", false, new RGB_S(101, 0, 0, 0)),
            new KB("img_kb102_r4c17", false, new RGB_S(102, 0, 0, 0)),

            new KB("img_kb102_r5c0", false, new RGB_S(105, 0, 0, 0)),
            new KB("img_kb102_r5c1", false, new RGB_S(107, 0, 0, 0)),
            new KB("img_kb102_r5c2", false, new RGB_S(108, 0, 0, 0)),
            new KB("img_kb102_r5c3", false, new RGB_S(109, 0, 0, 0)),
            new KB("img_kb102_r5c4", false, new RGB_S(112, 0, 0, 0)),
            new KB("img_kb102_r5c5", false, new RGB_S(115, 0, 0, 0)),
            new KB("img_kb102_r5c6", false, new RGB_S(116, 0, 0, 0)),
            new KB("img_kb102_r5c7", false, new RGB_S(117, 0, 0, 0)),
            new KB("img_kb102_r5c8", false, new RGB_S(118, 0, 0, 0)),
            new KB("img_kb102_r5c9", false, new RGB_S(119, 0, 0, 0)),
            new KB("img_kb102_r5c10", false, new RGB_S(120, 0, 0, 0)),
            new KB("img_kb102_r5c11", false, new RGB_S(121, 0, 0, 0)),
            new KB("img_kb102_r5c12", false, new RGB_S(122, 0, 0, 0))
        };

        /// <summary>
        /// m_list_kb_Intel reuses the img_kb101 picture names but lists fewer keys per row, 88
        /// entries in all. Row 0 stops at r0c15 (position 15) and row 1 at r1c14 (36). Row 2 stops
        /// at r2c14 (57), row 3 at r3c13 (78), row 4 at r4c13 (99) and row 5 at r5c10 (120). The
        /// row starts and the positions kept in each row are the same as in m_list_kb101, so a name
        /// found in both lists gives the same position. The entries are separate KB objects from
        /// those in m_list_kb101, so a change made through one list does not show in the other.
        /// </summary>
        internal static List<KB> m_list_kb_Intel = new List<KB>()
        {
            new KB("img_kb101_r0c0", false, new RGB_S(0, 0, 0, 0)),
            new KB("img_kb101_r0c1", false, new RGB_S(1, 0, 0, 0)),
            new KB("img_kb101_r0c2", false, new RGB_S(2, 0, 0, 0)),
            new KB("img_kb101_r0c3", false, new RGB_S(3, 0, 0, 0)),
            new KB("img_kb101_r0c4", false, new RGB_S(4, 0, 0, 0)),
            new KB("img_kb101_r0c5", false, new RGB_S(5, 0, 0, 0)),
            new KB("img_kb101_r0c6", false, new RGB_S(6, 0, 0, 0)),
            new KB("img_kb101_r0c7", false, new RGB_S(7, 0, 0, 0)),
            new KB("img_kb101_r0c8", false, new RGB_S(8, 0, 0, 0)),
            new KB("img_kb101_r0c9", false, new RGB_S(9, 0, 0, 0)),
            new KB("img_kb101_r0c10", false, new RGB_S(10, 0, 0, 0)),
            new KB("img_kb101_r0c11", false, new RGB_S(11, 0, 0, 0)),
            new KB("img_kb101_r0c12", false, new RGB_S(12, 0, 0, 0)),
            new KB("img_kb101_r0c13", false, new RGB_S(13, 0, 0, 0)),
            new KB("img_kb101_r0c14", false, new RGB_S(14, 0, 0, 0)),
            new KB("img_kb101_r0c15", false, new RGB_S(15, 0, 0, 0)),

            new KB("img_kb101_r1c0", false, new RGB_S(21, 0, 0, 0)),
            new KB("img_kb101_r1c1", false, new RGB_S(22, 0, 0, 0)),
            new KB("img_kb101_r1c2", false, new RGB_S(23, 0, 0, 0)),
            new KB("img_kb101_r1c3", false, new RGB_S(24, 0, 0, 0)),
            new KB("img_kb101_r1c4", false, new RGB_S(25, 0, 0, 0)),
            new KB("img_kb101_r1c5", false, new RGB_S(26, 0, 0, 0)),
            new KB("img_kb101_r1c6", false, new RGB_S(27, 0, 0, 0)),
            new KB("img_kb101_r1c7", false, new RGB_S(28, 0, 0, 0)),
            new KB("img_kb101_r1c8", false, new RGB_S(29, 0, 0, 0)),
            new KB("img_kb101_r1c9", false, new RGB_S(30, 0, 0, 0)),
            new KB("img_kb101_r1c10", false, new RGB_S(31, 0, 0, 0)),
            new KB("img_kb101_r1c11", false, new RGB_S(32, 0, 0, 0)),
            new KB("img_kb101_r1c12", false, new RGB_S(33, 0, 0, 0)),
            new KB("img_kb101_r1c13", false, new RGB_S(35, 0, 0, 0)),
            new KB("img_kb101_r1c14", false, new RGB_S(36, 0, 0, 0)),

            new KB("img_kb101_r2c0", false, new RGB_S(42, 0, 0, 0)),
            new KB("img_kb101_r2c1", false, new RGB_S(44, 0, 0, 0)),
            new KB("img_kb101_r2c2", false, new RGB_S(45, 0, 0, 0)),
            new KB("img_kb101_r2c3", false, new RGB_S(46, 0, 0, 0)),
            new KB("img_kb101_r2c4", false, new RGB_S(47, 0, 0, 0)),
            new KB("img_kb101_r2c5", false, new RGB_S(48, 0, 0, 0)),
            new KB("img_kb101_r2c6", false, new RGB_S(49, 0, 0, 0)),
            new KB("img_kb101_r2c7", false, new RGB_S(50, 0, 0, 0)),
            new KB("img_kb101_r2c8", false, new RGB_S(51, 0, 0, 0)),
            new KB("img_kb101_r2c9", false, new RGB_S(52, 0, 0, 0)),
            new KB("img_kb101_r2c10", false, new RGB_S(53, 0, 0, 0)),
            new KB("img_kb101_r2c11", false, new RGB_S(54, 0, 0, 0)),
            new KB("img_kb101_r2c12", false, new RGB_S(55, 0, 0, 0)),
            new KB("img_kb101_r2c13", false, new RGB_S(56, 0, 0, 0)),
            new KB("img_kb101_r2c14", false, new RGB_S(57, 0, 0, 0)),

            new KB("img_kb101_r3c0", false, new RGB_S(63, 0, 0, 0)),
            new KB("img_kb101_r3c1", false, new RGB_S(65, 0, 0, 0)),
            new KB("img_kb101_r3c2", false, new RGB_S(66, 0, 0, 0)),
            new KB("img_kb101_r3c3", false, new RGB_S(67, 0, 0, 0)),
            new KB("img_kb101_r3c4", false, new RGB_S(68, 0, 0, 0)),
            new KB("img_kb101_r3c5", false, new RGB_S(69, 0, 0, 0)),
            new KB("img_kb101_r3c6", false, new RGB_S(70, 0, 0, 0)),
            new KB("img_kb101_r3c7", false, new RGB_S(71, 0, 0, 0)),
            new KB("img_kb101_r3c8", false, new RGB_S(72, 0, 0, 0)),
            new KB("img_kb101_r3c9", false, new RGB_S(73, 0, 0, 0)),
            new KB("img_kb101_r3c10", false, new RGB_S(74, 0, 0, 0)),
            new KB("img_kb101_r3c11", false, new RGB_S(75, 0, 0, 0)),
            new KB("img_kb101_r3c12", false, new RGB_S(76, 0, 0, 0)),
            new KB("img_kb101_r3c12", false, new RGB_S(77, 0, 0, 0)),
            new KB("img_kb101_r3c13", false, new RGB_S(78, 0, 0, 0)),

            new KB("img_kb101_r4c0", false, new RGB_S(84, 0, 0, 0)),
            new KB("img_kb101_r4c0", false, new RGB_S(85, 0, 0, 0)),
            new KB("img_kb101_r4c0", false, new RGB_S(86, 0, 0, 0)),
            new KB("img_kb101_r4c1", false, new RGB_S(87, 0, 0, 0)),
            new KB("img_kb101_r4c2", false, new RGB_S(88, 0, 0, 0)),
            new KB("img_kb101_r4c3", false, new RGB_S(89, 0, 0, 0)),
            new KB("img_kb101_r4c4", false, new RGB_S(90, 0, 0, 0)),
            new KB("img_kb101_r4c5", false, new RGB_S(91, 0, 0, 0)),
            new KB("img_kb101_r4c6", false, new RGB_S(92, 0, 0, 0)),
            new KB("img_kb101_r4c7", false, new RGB_S(93, 0, 0, 0)),
            new KB("img_kb101_r4c8", false, new RGB_S(94, 0, 0, 0)),
            new KB("img_kb101_r4c9", false, new RGB_S(95, 0, 0, 0)),
            new KB("img_kb101_r4c10", false, new RGB_S(96, 0, 0, 0)),
            new KB("img_kb101_r4c11", false, new RGB_S(97, 0, 0, 0)),
            new KB("img_kb101_r4c12", false, new RGB_S(98, 0, 0, 0)),
            new KB("img_kb101_r4c13", false, new RGB_S(99, 0, 0, 0)),

            new KB("img_kb101_r5c0", false, new RGB_S(105, 0, 0, 0)),
            new KB("img_kb101_r5c1", false, new RGB_S(107, 0, 0, 0)),
            new KB("img_kb101_r5c2", false, new RGB_S(108, 0, 0, 0)),
            new KB("img_kb101_r5c3", false, new RGB_S(109, 0, 0, 0)),
            new KB("img_kb101_r5c4", false, new RGB_S(112, 0, 0, 0)),
            new KB("img_kb101_r5c5", false, new RGB_S(115, 0, 0, 0)),
            new KB("img_kb101_r5c6", false, new RGB_S(116, 0, 0, 0)),
            new KB("img_kb101_r5c7", false, new RGB_S(117, 0, 0, 0)),
            new KB("img_kb101_r5c8", false, new RGB_S(118, 0, 0, 0)),
            new KB("img_kb101_r5c9", false, new RGB_S(119, 0, 0, 0)),
            new KB("img_kb101_r5c10", false, new RGB_S(120, 0, 0, 0)),
        };
    }
}
