/*
 * Global usings make WinForms, data, Visual Basic helpers and the app's own static helper classes
 * visible in every file. Program starts the Main form on an STA thread and holds state shared
 * across forms: two editor wrappers and the SQL history list.
 */
global using ICSharpCode.TextEditor;
global using System;
global using System.Web;
global using System.Windows;
global using System.Drawing;
global using System.Windows.Forms;
global using System.Configuration;
global using System.Data;
global using System.Data.Common;
global using System.ComponentModel;
global using System.Collections;
global using System.Collections.Generic;
global using System.Collections.Specialized;
global using System.Data.SqlClient;
global using Microsoft.VisualBasic;
global using Microsoft.VisualBasic.CompilerServices;
global using Microsoft.VisualBasic.FileIO;
global using static Microsoft.VisualBasic.Strings;
global using static CsSQLClient.CommonSQL;
global using static CsSQLClient.MessageUtils;
global using static CsSQLClient.FileUtils;
global using static CsSQLClient.JSON;

namespace CsSQLClient
{
    static internal class Program
    {

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            ApplicationConfiguration.Initialize();
            Application.Run(new Main());
        }


        public static TextEditorControlWrap SQL;
        public static TextEditorControlWrap DDL;
        /// <summary>
        /// SQLHistoryDialog reads this list to fill its view and clears it when asked; entries are
        /// shown through ToString.
        /// </summary>
        public static ArrayList sqlHist = new ArrayList();
    }
}
