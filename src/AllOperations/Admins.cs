namespace AllOperations
{
    // Session["Admins"] içinde tutulan giriş yapmış yönetici
    public class Admins
    {
        /// <summary>
        /// Filled from one yoneticiler row; all three stay null when no row matched.
        /// </summary>
        public string yonetici_no;
        public string yonetici_adi;
        public string yonetici_sifresi;
    }
}
