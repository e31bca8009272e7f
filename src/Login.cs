using Socket;

namespace demo101
{
    /// <summary>
    /// The one API client of the program.
    /// </summary>
    public static class Login
    {
        public static HaoYunLaiApi HaoYunLaiApi = new HaoYunLaiApi();
    }
}
