namespace ValdeNo
{
    /// <summary>
    /// 线程子类
    /// </summary>
    class ThreadsChildMode
    {
        /// <summary>
        /// 编号
        /// </summary>
        private int _ID;
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get { return _ID; } set { _ID = value; } }
         /// <summary>
          /// 域名
          /// </summary>
          private string _Domain;
         /// <summary>
         /// 域名
         /// </summary>
          public string Domain { get { return _Domain; } set { _Domain = value; } }
    }
}
