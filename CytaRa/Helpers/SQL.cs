/*
 * Runs the embedded cytaRa resource text as SQL against the main data provider. It splits the text
 * on "---" separators and executes each piece in turn, reporting success as a bool.
 */
namespace CytaRa.Helpers
{
	using SmartFramework.Sage50c.Interfaces;
	using System;
	using System.Linq;

	public class SQL
	{
		private ISmartApp smartApp = null;

		#region Construtores

		/// <summary>
		/// Construtor de classes.
		/// </summary>
		/// <param name="smartApp">Interface de SmartApp.</param>
		public SQL(ISmartApp smartApp)
		{
			this.smartApp = smartApp;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Criar tabelas.
		/// </summary>
		/// <returns>Se as tabelas foram criadas corretamente.</returns>
		public bool CreateTables()
		{
			bool create = true;
			try
			{
				// RemoveEmptyEntries drops empty pieces, so "A---B---" runs A and then B only. A
				// failing piece stops the loop, and the pieces before it have already been
				// executed.
				Properties.Resources.cytaRa.Split(new string[] { "---" }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(sql =>
				{
					this.smartApp.Engine.DataManager.MainProvider.Execute(sql);
				});
			}
			catch (Exception ex)
			{
				string msg = "{}" + ex.Message + Environment.NewLine
					+ (ex.InnerException != null ? ex.InnerException.Message : string.Empty) + Environment.NewLine
					+ ex.StackTrace + Environment.NewLine;

				this.smartApp.Logger.Error(msg);
				// Errors are logged, not rethrown, so the caller learns of failure only through
				// the false result.
				create = false;
			}

			return create;
		}

		#endregion
	}
}
