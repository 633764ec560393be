// Client handlers of the user details control (UserDetailsS.ascx).

var C_V_ALPHANUM = /[A-Za-z0-9]/;

// Lets a typed character through when it fits the pattern (or is a space and allowSpace is set);
// editing keys (backspace, delete, arrows, tab) always pass.
function ValidatKeyPress(e, pattern, allowSpace) {
    var code = e.charCode === undefined ? e.keyCode : e.charCode;
    if (code < 32 || e.ctrlKey) {
        return true;
    }
    var character = String.fromCharCode(code);
    return pattern.test(character) || (allowSpace && character === ' ');
}

function NumericOnly(e) {
    return ValidatKeyPress(e, /[0-9]/, false);
}

function AlphaNumericForAddress(e) {
    return ValidatKeyPress(e, /[A-Za-z0-9,.\/#\-()]/, true);
}

// Stops typing into a text area once it holds maxLength characters.
function checkTextAreaMaxLength(textArea, e, maxLength) {
    var adds = (e.key.length === 1 || e.key === 'Enter') && !e.ctrlKey;
    return !(adds && textArea.value.length >= +maxLength && textArea.selectionStart === textArea.selectionEnd);
}

function CheckUserIdAvail() {
    showAvailability('userId', document.getElementById('txtUserId').value, document.getElementById('lblUserID'));
    return true;
}

function CheckMobileNoAvail() {
    var mobileNo = document.getElementById('txtMobile').value;
    var label = document.getElementById('lblMobileNoAvail');
    if (mobileNo.trim() === '') {
        label.innerHTML = '';
    } else {
        showAvailability('mobileNo', mobileNo, label);
    }
    return true;
}

// Asks Availability.ashx and shows its message, red when the status is false and blue when true.
function showAvailability(name, value, label) {
    var request = new XMLHttpRequest();
    request.open('GET', 'Availability.ashx?' + name + '=' + encodeURIComponent(value));
    request.onload = function () {
        var response = JSON.parse(request.responseText);
        label.textContent = response.Messages[0];
        label.style.color = response.ResponseStatus ? '#064aae' : '#c60303';
    };
    request.send();
}
