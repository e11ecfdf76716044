/*
 * Error navigation payload that extends ContentNavParams with a title, a message, retry text and a
 * retry command, the related content and a close-button flag. None of these can change once the
 * initializer has run.
 */
using System.Windows.Input;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record ErrorContentNavParams : ContentNavParams
{
    public string ErrorTitle
    {
        get;
        init;
    }

    public string ErrorMessage
    {
        get;
        init;
    }

    public string RetryButtonText
    {
        get;
        init;
    }

    public ICommand RetryCommand
    {
        get;
        init;
    }

    public Content Content
    {
        get;
        init;
    }

    public bool ShowCloseButton
    {
        get;
        init;
    }
}
