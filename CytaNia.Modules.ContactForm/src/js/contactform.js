// ContactForm: the form's dialogs, its checks and the call to the module's web service.
// View.ascx.cs sets these globals after this script is included.
var ThankYouMessage = '';
var ModuleResources = {};
var CurrentModuleId = -1;
var ContactControl_bUseCaptcha = true;
var ContactControl_bRequireContact = true;
var ContactControl_sCaptchaCode = '';
// The form's name: its dialog is dialog_form_<name> and its tips are tips_<name>.
var _jsForm = { value: 'contact' };
// The web service lies in this module's folder: /DesktopModules/ContactForm/API/ContactForm/SendForm
var ContactControl_sServiceUrl = $('script[src$="/js/contactform.js"]').attr('src')
    .replace(/js\/contactform\.js$/, 'API/ContactForm/SendForm');

// The server controls' client ids end with their ids in View.ascx.
function ContactControl_field(id) {
    return $('[id$=' + id + ']');
}

// Takes away the mark that SendForm puts on a missing field.
function clearField(field) {
    $(field).removeClass('ui-state-error');
}

function InitSendForm() {
    $('#dialogMessageBox, #dialog_form_' + _jsForm.value + ', #dialogConfirmBox, #dialogErrorBox').dialog({
        autoOpen: false,
        modal: true,
        buttons: { Ok: function () { $(this).dialog('close'); } }
    });
    // The form follows the script in the page.
    $(function () {
        if (ContactControl_bUseCaptcha) {
            ContactControl_sCaptchaCode = Math.random().toString(36).substr(2, 5).toUpperCase();
            ContactControl_field('lblCaptchaCode').after(' <strong>' + ContactControl_sCaptchaCode + '</strong>');
        } else {
            ContactControl_field('lblCaptchaCode').closest('p').hide();
            ContactControl_field('txtCaptchaCode').closest('p').hide();
        }
    });
}

function SendForm(formName, moduleId, useCaptcha, requireContact) {
    var required = ['txtName', 'txtSubject', 'txtMessage'];
    if (requireContact)
        required.push('txtEmail', 'txtPhone');
    var missing = $.grep(required, function (id) { return $.trim(ContactControl_field(id).val()) == ''; });
    if (useCaptcha && $.trim(ContactControl_field('txtCaptchaCode').val()).toUpperCase() != ContactControl_sCaptchaCode)
        missing.push('txtCaptchaCode');
    if (missing.length > 0) {
        // List the labels of what is missing.
        var tips = $.map(missing, function (id) {
            var field = ContactControl_field(id).addClass('ui-state-error');
            return field.closest('p').find('label').text().replace(/:$/, '');
        });
        $('#tips_' + formName).text(tips.join(', '));
        $('#dialog_form_' + formName).dialog('open');
        return;
    }
    $.ajax({
        type: 'POST',
        url: ContactControl_sServiceUrl,
        contentType: 'application/json',
        data: JSON.stringify({
            TabModuleId: moduleId,
            Name: ContactControl_field('txtName').val(),
            Subject: ContactControl_field('txtSubject').val(),
            Email: ContactControl_field('txtEmail').val(),
            Phone: ContactControl_field('txtPhone').val(),
            Message: ContactControl_field('txtMessage').val()
        })
    }).done(function () {
        $('#dialogMessageBox').text(ThankYouMessage).dialog('open');
    }).fail(function () {
        $('#dialogErrorBox').text(ModuleResources['miscDialogError']).dialog('open');
    });
}
