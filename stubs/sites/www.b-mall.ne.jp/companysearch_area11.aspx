<tr id="ctl04_TodouhukenRow"><td><strong>é‹ÊŒ§</strong><ul></ul></td></tr>
