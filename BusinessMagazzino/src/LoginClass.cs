/*
 * Holds the credentials and configuration text of the user signed in through autenticazione. It
 * looks the user up through the shared BusinessManager's Users and fills LogIn, Pwd and xmlConfig
 * only when a row matches the code, password and Annullato=0. Otherwise the fields keep their
 * previous values and false is returned.
 */
using System;
using SharedMagazzino;
using System.Data;
using CryptoGame;



namespace BusinessMagazzino
{
		public class LoginClass
		{
			private string m_LogIn="";
			public string LogIn
			{
				get{return m_LogIn;}
				set{m_LogIn = value;}
			}
                

			private string m_Pwd="";
			public string Pwd
			{
				get{return m_Pwd;}
				set{m_Pwd = value;}
			}
			
			private string m_XmlConfig="";
			public string xmlConfig
			{
				get{ return m_XmlConfig;}
				set{ m_XmlConfig=value;}
			}
			
			#region Comment
			public bool autenticazione(string logIn,string pwd)
			{
                CryptoOne crypt = new CryptoOne();
				DataTable dt=SingleTonInstance.BusinessManager.Users.GetEntrys("cUtentiCode='"+logIn.ToUpper().Replace("'","''")+"' AND cUtentiPassw='"+crypt.Cripto(pwd,logIn).Replace("'","''")+"' AND Annullato=0");
				if(dt.Rows.Count>0)
				{
					DataRow myRow=dt.Rows[0];
					// LogIn keeps the caller's casing, although the lookup compared it
					// upper-cased.
					m_LogIn=logIn;
					m_Pwd=crypt.Cripto(pwd,logIn);
					xmlConfig=myRow["Configuration"].ToString();
					
				}
				else  
					return false;
				return true;
			}
			#endregion
		}
	}
