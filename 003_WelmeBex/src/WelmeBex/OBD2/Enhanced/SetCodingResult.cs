/*
 * Records the outcome of one coding change: whether it succeeded, the settings before and after,
 * and a failure message. Only provider code in this assembly can fill it in.
 */
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;

namespace WelmeBex.OBD2.Enhanced
{
	public class SetCodingResult
	{
		private bool succeeded;
		private string failedErrorMessage;
		private readonly EnhancedCoding coding;
		private IEnhancedCodingSetting previousSetting;
		private IEnhancedCodingSetting newSetting;

		internal SetCodingResult(EnhancedCoding coding)
		{
			this.coding = coding;
		}

		public bool Succeeded
		{
			get => this.succeeded;
			internal set => this.succeeded = value;
		}

		public string FailedErrorMessage
		{
			get => this.failedErrorMessage;
			internal set => this.failedErrorMessage = value;
		}

		public EnhancedCoding Coding => this.coding;

		/// <summary>
		/// This type yields only Succeeded or Failed; FailedThenRecovered is never returned by it.
		/// </summary>
		public SetEnhancedCodingStatus Status => this.succeeded ? SetEnhancedCodingStatus.Succeeded : SetEnhancedCodingStatus.Failed;

		/// <summary>
		/// Same text as FailedErrorMessage, so it stays null after a success unless one was set.
		/// </summary>
		public string Message => this.failedErrorMessage;

		public IEnhancedCodingSetting PreviousSetting
		{
			get => this.previousSetting;
			internal set => this.previousSetting = value;
		}

		public IEnhancedCodingSetting NewSetting
		{
			get => this.newSetting;
			internal set => this.newSetting = value;
		}
	}

	/// <summary>
	/// How a coding change went.
	/// </summary>
	[Flags]
	public enum SetEnhancedCodingStatus
	{
		Succeeded = 0,
		Failed = 1,
		FailedThenRecovered = 2
	}
}
