// Oylama yıldızları (view.aspx, lbl_rate): ul.star üzerinde tıklanan yer 1-100 arası bir oy olur.
var star = {
    x: function (e, o) {
        return e.clientX - o.getBoundingClientRect().left;
    },
    cur: function (e, o) {
        o.getElementsByTagName('li')[0].style.width = Math.round(star.x(e, o)) + 'px';
    },
    update: function (e, o) {
        var vote = Math.max(1, Math.min(100, Math.ceil(star.x(e, o) / o.offsetWidth * 100)));
        location.href = 'view.aspx?photo=' + document.getElementById('qsno').value + '&vote=' + vote;
    }
};
