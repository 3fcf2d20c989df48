namespace NhaHang
{
    /// <summary>
    /// What the ordering pages and the cashier's page share while the site runs.
    /// </summary>
    public static class global
    {
        /// <summary>A bill was asked for or printed: AmThanhTinhTien sounds once.</summary>
        public static bool TinhTien;
        /// <summary>An order went to the kitchen.</summary>
        public static bool CheBien;
        /// <summary>The bill a waiter printed, waiting for the cashier's print; 0 when none.</summary>
        public static int SoPhieu;
        /// <summary>The waiters' messages to the cashier.</summary>
        public static string ThongBaoThuNgan;
        /// <summary>The cashier's notice to the waiters.</summary>
        public static string ThongBao;
    }
}
