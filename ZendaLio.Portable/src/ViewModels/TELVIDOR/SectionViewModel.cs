/*
 * Base for section view models: each exposes its section, the data handed on from the previous
 * section and the settings, and raises events that let a host advance, go back, or react to
 * registration outcomes.
 */
using System;
using ZendaLio.Portable.Models;
namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public abstract class SectionViewModel : BaseViewModel
    {
		#region Private Fields

		private SectionData sectionData;
		private TELVIDORSettings telvidorSettings;

		#endregion Private Fields

		#region Public Properties

		public abstract TELVIDORSection Section { get; }

		public SectionData PreviousSectionData
		{
			get => sectionData;
			set => SetProperty(ref sectionData, value);
		}

		#endregion Public Properties

		#region Events

		public event EventHandler<SectionData> FinishedSection;

		/// <summary>
		/// Events are raised without a null check, so a handler must be attached before any of
		/// these Invoke methods runs, or it throws NullReferenceException.
		/// </summary>
		protected void InvokeFinishedSection(SectionData data)
		{
			FinishedSection(this, data);
		}

		public event EventHandler AlreadyRegistered;

		protected void InvokeAlreadyRegistered()
		{
			AlreadyRegistered(this, EventArgs.Empty);
		}

		public event EventHandler ErroredRegistering;

		protected void InvokeErroredRegsitering()
		{
			ErroredRegistering(this, EventArgs.Empty);
		}

        public event EventHandler GoBackSection;

        protected void InvokeGoBackSection()
        {
            GoBackSection(this, EventArgs.Empty);
        }

		#endregion Events

        public TELVIDORSettings TELVIDORSettings
        {
			get => telvidorSettings;
			set => SetProperty(ref telvidorSettings, value);
        }
	}
}
