// Stand-in for the Syrinx library's configuration panel (Syrinx.ucSyrinxConfigurator), which
// configures that product's network units. A plain panel: it keeps what it is given and commands
// no machine, so it never raises its events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syrinx
{
    public class ucSyrinxConfigurator : UserControl
    {
        public enum EXCHANGE_MODE { FTP }

        public class ResultArgs : EventArgs
        {
            public DialogResult Result;
        }

        public class DatasourceArgs : EventArgs
        {
            public string Datasource;
        }

        public class FTPCredentialArgs : EventArgs
        {
            public string Login;
            public string Password;
        }

        public delegate void ResultEventHandler(object sender, ResultArgs e);
        public delegate void DatasourceEventHandler(object sender, DatasourceArgs e);
        public delegate void FTPCredentialEventHandler(object sender, FTPCredentialArgs e);

#pragma warning disable 67 // no unit is configured here, so nothing raises them
        public event ResultEventHandler ResultEvent;
        public event DatasourceEventHandler DatasourceEvent;
        public event FTPCredentialEventHandler FTPCredentialEvent;
#pragma warning restore 67

        private string exchangePath = string.Empty;

        // Nothing is ever left half edited.
        public bool CanLeave
        {
            get { return true; }
        }

        public string getExchangeFolder()
        {
            return exchangePath;
        }

        // The branches and profiles are the program's own lists (BindingList of its types).
        public void set(string dataSource, EXCHANGE_MODE mode, string reserved, string ftpLogin, string ftpPassword,
                        string exchangePath, string groupLabel, string sensorLabel,
                        IBindingList branches, IBindingList profiles, List<string> ips)
        {
            this.exchangePath = exchangePath;
        }
    }
}
